using UnityEngine;

/// <summary>
/// Testo nella meta' sinistra della carta, immagine nella meta' destra.
/// </summary>
public class LeftTextRightImage : AnchorType {

	/// <summary>
	/// Ognuno dei due puo' mancare.
	/// </summary>
	public override void UpdateAnchor(GameObject parent, UIWidget image, UIWidget label) {
		if (image != null)
			Anchor(parent, image, 0.5f, 1f);
		if (label != null)
			Anchor(parent, label, 0f, 0.5f);
	}
}
