namespace Entity {

	/// <summary>
	/// Carta video ("Type": "Video").
	/// </summary>
	public class Video : Card {
		/// <summary>
		/// Immagine mostrata prima del video.
		/// </summary>
		public Image Preview;
		// URL mp4
		public string Url;
		// URL ogv per il desktop
		public string UrlOgv;
		public bool Streaming;
	}
}
