using UnityEngine;

/// <summary>
/// Le frame del container si alternano in dissolvenza: a ogni passo la frame corrente
/// sparisce e la successiva (o la precedente) appare.
/// </summary>
public class Fade : BaseContainerAnimation {

	// durata della dissolvenza in secondi
	public float duration = 1f;

	// dissolvenza della frame che entra
	private UITweener tween;

	new void Start() {
		base.Start();
		// all'inizio si vede solo la prima frame
		for (int i = 1; i < numFrames; i++) {
			GameObject frame = transform.GetChild(i).gameObject;
			frame.GetComponent<UIWidget>().alpha = 0f;
			frame.SetActive(false);
		}
	}

	public override bool IsPlaying() {
		return tween != null && tween.enabled;
	}

	public override bool PlayForward() {
		if (!Next())
			return false;
		FadeFrame(current - 1, false);
		tween = FadeFrame(current, true);
		return true;
	}

	public override bool PlayReverse() {
		if (!Prev())
			return false;
		FadeFrame(current + 1, false);
		tween = FadeFrame(current, true);
		return true;
	}

	// nessuna frame verticale: uno scorrimento verticale lascia il container com'è
	public override bool PlayVerticalForward() {
		return false;
	}

	public override bool PlayVerticalReverse() {
		return false;
	}

	/// <summary>
	/// Fa apparire (show) o sparire la frame di indice index.
	/// </summary>
	private TweenAlpha FadeFrame(int index, bool show) {
		GameObject frame = transform.GetChild(index).gameObject;
		frame.SetActive(true);
		TweenAlpha fade = frame.GetComponent<TweenAlpha>();
		if (fade == null) {
			fade = frame.AddComponent<TweenAlpha>();
			fade.from = 0f;
			fade.to = 1f;
			fade.duration = duration;
			fade.tweenFactor = frame.GetComponent<UIWidget>().alpha;
			fade.AddOnFinished(new EventDelegate(this, "Hide"));
		}
		if (show)
			fade.PlayForward();
		else
			fade.PlayReverse();
		return fade;
	}

	// a fine dissolvenza la frame sparita si spegne, con i suoi punti
	private void Hide() {
		if (UITweener.current.direction == AnimationOrTween.Direction.Reverse)
			UITweener.current.gameObject.SetActive(false);
	}
}
