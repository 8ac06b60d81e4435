using UnityEngine;

/// <summary>
/// Le frame del container entrano una sopra l'altra scorrendo dall'angolo in basso a destra;
/// tornando indietro l'ultima frame entrata esce verso lo stesso angolo.
/// </summary>
public class Corner : BaseContainerAnimation {

	// durata dello scorrimento in secondi
	public float duration = 1f;

	// scorrimento dell'ultima frame mossa
	private UITweener tween;

	new void Start() {
		base.Start();
		// all'inizio si vede solo la prima frame; ogni altra entra sopra la precedente
		for (int i = 1; i < numFrames; i++) {
			Transform frame = transform.GetChild(i);
			frame.GetComponent<UIWidget>().depth = transform.GetChild(i - 1).GetComponent<UIWidget>().depth + 1;
			frame.gameObject.SetActive(false);
		}
	}

	public override bool IsPlaying() {
		return tween != null && tween.enabled;
	}

	public override bool PlayForward() {
		if (!Next())
			return false;
		GameObject frame = transform.GetChild(current).gameObject;
		frame.SetActive(true);
		TweenPosition slide = frame.GetComponent<TweenPosition>();
		if (slide == null) {
			UIWidget widget = frame.GetComponent<UIWidget>();
			slide = frame.AddComponent<TweenPosition>();
			slide.from = new Vector3(widget.width, -widget.height, 0f);
			slide.to = frame.transform.localPosition;
			slide.duration = duration;
			slide.AddOnFinished(new EventDelegate(this, "Hide"));
			slide.ResetToBeginning();
		}
		slide.PlayForward();
		tween = slide;
		return true;
	}

	public override bool PlayReverse() {
		if (!HasPrev())
			return false;
		tween = transform.GetChild(current).GetComponent<TweenPosition>();
		tween.PlayReverse();
		Prev();
		return true;
	}

	// nessuna frame verticale: uno scorrimento verticale lascia il container com'è
	public override bool PlayVerticalForward() {
		return false;
	}

	public override bool PlayVerticalReverse() {
		return false;
	}

	// a fine uscita la frame si spegne, con i suoi punti
	private void Hide() {
		if (UITweener.current.direction == AnimationOrTween.Direction.Reverse)
			UITweener.current.gameObject.SetActive(false);
	}
}
