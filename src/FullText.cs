using UnityEngine;

/// <summary>
/// Testo su tutta la carta, dentro il margine.
/// </summary>
public class FullText : AnchorType {

	public override void UpdateAnchor(UIWidget widget) {
		Anchor(widget.cachedTransform.parent.gameObject, widget, 0f, 1f);
	}

	public override void UpdateAnchor(GameObject parent, UIWidget obj1, UIWidget obj2) {
		if (obj2 != null)
			Anchor(parent, obj2, 0f, 1f);
	}
}
