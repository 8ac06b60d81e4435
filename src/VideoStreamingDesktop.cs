using UnityEngine;
using System.Collections;
using System.IO;

/// <summary>
/// Carica nella preview il video .ogv di StreamingAssets indicato da url (nome del file con estensione).
/// Senza streaming attende il file intero mostrando l'avanzamento; in streaming solo che il filmato sia pronto.
/// </summary>
public class VideoStreamingDesktop : MonoBehaviour {

	public string url;

	public bool streaming;

	public Progress progress;

	public UITexture preview;

	IEnumerator Start () {
		WWW www = new WWW("file://" + Path.Combine(Application.streamingAssetsPath, url));
		while (!streaming && !www.isDone) {
			progress.statusProgress(www.progress);
			yield return null;
		}
		if (www.error != null) {
			progress.setText(www.error, Color.red);
			yield break;
		}

		MovieTexture movie = www.movie;
		while (!movie.isReadyToPlay)
			yield return null;

		progress.statusProgress(1f);
		preview.mainTexture = movie;
	}
}
