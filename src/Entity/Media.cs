namespace Entity {

	/// <summary>
	/// Carta con immagine, testo e audio ("Type": "Media").
	/// </summary>
	public class Media : Card {
		public Image Img;
		public Label Text;
		/// <summary>
		/// Disposizione di immagine e testo, nome di un TypeMedia.
		/// </summary>
		public string TypeAnchor;
		/// <summary>
		/// Audio narrato della carta.
		/// </summary>
		public Audio Audio;
	}
}
