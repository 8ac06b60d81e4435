using UnityEngine;

/// <summary>
/// Audio dell'asset bundle dell'episodio.
/// </summary>
public class Audio {
	/// <summary>
	/// Nome del suono nell'asset bundle.
	/// </summary>
	public string Path;

	private AudioClip clip;

	/// <summary>
	/// Clip caricato dall'asset bundle (non letto dal JSON).
	/// </summary>
	public AudioClip Clip {
		get {
			if (clip == null && Path != null)
				clip = ObjectManager.Get().assetBundle.Load(Path) as AudioClip;
			return clip;
		}
	}
}
