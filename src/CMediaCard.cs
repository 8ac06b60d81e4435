using UnityEngine;

/// <summary>
/// Controller di una carta Media: dispone immagine e testo e suona il suo audio
/// sull'AudioSource della barra di navigazione.
/// </summary>
public class CMediaCard : BaseController {

	private AudioClip clip;

	public void SetInfo(UIWidget img, UIWidget label, Audio audio, int depth, AnchorType anchor) {
		clip = audio != null ? audio.Clip : null;
		if (anchor != null)
			anchor.UpdateAnchor(gameObject, img, label);
	}

	public void PlayAudio() {
		AudioSource source = NavigationAudio();
		source.Stop();
		source.clip = clip;
		if (clip != null)
			source.Play();
	}

	public void StopAudio() {
		AudioSource source = NavigationAudio();
		if (source.clip == clip)
			source.Stop();
	}

	private AudioSource NavigationAudio() {
		return GameObject.FindGameObjectWithTag("NavigationView").GetComponent<AudioSource>();
	}
}
