namespace Entity {

	/// <summary>
	/// Carta di una matrice, letta dal JSON dell'episodio.
	/// </summary>
	public class Card {
		/// <summary>
		/// Immagine di sfondo della carta.
		/// </summary>
		public Image Background;
	}
}
