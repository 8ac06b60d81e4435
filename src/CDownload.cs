using UnityEngine;
using System.Collections;

/// <summary>
/// Scarica gli asset bundle attraverso la cache.
/// </summary>
public class CDownload {

	/// <summary>
	/// Carica l'asset bundle (dalla cache se ha la stessa versione) e lo passa alla callback, null in caso di errore.
	/// </summary>
	/// <param name="progress">Barra di avanzamento: il bordo destro segue il download lungo il suo target.</param>
	public IEnumerator LoadAssetBundle(string url, int version, System.Action<AssetBundle> callback, UIWidget progress) {
		while (!Caching.ready)
			yield return null;

		using (WWW www = WWW.LoadFromCacheOrDownload(url, version)) {
			while (!www.isDone) {
				progress.rightAnchor.Set(www.progress, 0f);
				yield return null;
			}
			if (www.error != null) {
				Debug.LogWarning("Download di " + url + " fallito: " + www.error);
				callback(null);
			}
			else {
				progress.rightAnchor.Set(1f, 0f);
				callback(www.assetBundle);
			}
		}
	}
}
