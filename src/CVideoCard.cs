using UnityEngine;

/// <summary>
/// Controller di una carta video: passa i dati al ManagerVideo del prefab.
/// </summary>
public class CVideoCard : BaseController {

	public ManagerVideo video;

	public void SetInfo(Texture2D preview, string url, string urlOgv, bool streaming, int depth) {
		video.url = url;
		video.urlOgv = urlOgv;
		video.streaming = streaming;
		video.preview.mainTexture = preview;
		// l'anteprima sta sopra lo sfondo della carta
		video.preview.depth = depth + 1;
	}
}
