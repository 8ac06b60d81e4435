using UnityEngine;

/// <summary>
/// Immagine su tutta la carta, dentro il margine.
/// </summary>
public class FullImage : AnchorType {

	public override void UpdateAnchor(UIWidget widget) {
		Anchor(widget.cachedTransform.parent.gameObject, widget, 0f, 1f);
	}

	public override void UpdateAnchor(GameObject parent, UIWidget image, UIWidget label) {
		if (image != null)
			Anchor(parent, image, 0f, 1f);
	}
}
