using UnityEngine;

/// <summary>
/// Controller di un punto di interesse su una frame. Col PointButton apre la vista del punto,
/// altrimenti playTween apre il suo fumetto.
/// </summary>
public class CIconPoint : BaseController {

	public UIPlayTween playTween;

	/// <summary>
	/// Mette il punto nella frame (il padre) alla posizione relativa del punto.
	/// </summary>
	public void SetInfo(IconPoint point) {
		UIWidget widget = GetComponent<UIWidget>();
		Transform frame = transform.parent;
		int w = widget.width / 2;
		int h = widget.height / 2;
		widget.leftAnchor.Set(frame, point.X, -w);
		widget.rightAnchor.Set(frame, point.X, w);
		widget.bottomAnchor.Set(frame, point.Y, -h);
		widget.topAnchor.Set(frame, point.Y, h);
		widget.ResetAndUpdateAnchors();
	}

	/// <summary>
	/// Il punto ha un fumetto: non apre piu' la vista del punto.
	/// </summary>
	public void DestroyPointButton() {
		Destroy(GetComponent<PointButton>());
	}
}
