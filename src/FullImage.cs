using UnityEngine;

/// <summary>
/// Immagine su tutta la carta, dentro il margine.
/// </summary>
public class FullImage : AnchorType {

	public override void UpdateAnchor(UIWidget widget) {
		Anchor(widget.cachedTransform.parent.gameObject, widget, 0f, 1f);
	}

	public override void UpdateAnchor(GameObject parent, UIWidget obj1, UIWidget obj2) {
		if (obj1 != null)
			Anchor(parent, obj1, 0f, 1f);
	}
}
