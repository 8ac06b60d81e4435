using UnityEngine;

/// <summary>
/// Controller del fumetto di un punto di interesse.
/// </summary>
public class CComicsPoint : BaseController {

	public UILabel label;

	public void SetInfo(string text) {
		label.text = text;
	}

	/// <summary>
	/// Mette il fumetto, con la sua misura, sopra il punto (targets.bottom): a sinistra,
	/// a destra o al centro del punto secondo position ("Left", "Right", altro).
	/// </summary>
	public void SetAnchor(Targets targets, string position) {
		UIWidget widget = GetComponent<UIWidget>();
		Transform point = targets.bottom.transform;
		float side = position == "Left" ? 0f : (position == "Right" ? 1f : 0.5f);
		widget.leftAnchor.Set(point, side, -widget.width * (1f - side));
		widget.rightAnchor.Set(point, side, widget.width * side);
		widget.bottomAnchor.Set(point, 1f, 0f);
		widget.topAnchor.Set(point, 1f, widget.height);
		widget.ResetAndUpdateAnchors();
	}
}
