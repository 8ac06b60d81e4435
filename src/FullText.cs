using UnityEngine;

/// <summary>
/// Testo su tutta la carta, dentro il margine.
/// </summary>
public class FullText : AnchorType {

	public override void UpdateAnchor(UIWidget widget) {
		Anchor(widget.cachedTransform.parent.gameObject, widget, 0f, 1f);
	}

	public override void UpdateAnchor(GameObject parent, UIWidget image, UIWidget label) {
		if (label != null)
			Anchor(parent, label, 0f, 1f);
	}
}
