using UnityEngine;

/// <summary>
/// Immagine dell'asset bundle dell'episodio.
/// </summary>
public class Image {
	/// <summary>
	/// Nome dell'immagine nell'asset bundle; null = nessuna immagine.
	/// </summary>
	public string Path;
	public Label Caption;

	private Texture2D texture;

	/// <summary>
	/// Texture caricata dall'asset bundle (non letta dal JSON).
	/// </summary>
	public Texture2D Texture {
		get {
			if (texture == null && Path != null)
				texture = ObjectManager.Get().assetBundle.Load(Path) as Texture2D;
			return texture;
		}
	}
}
