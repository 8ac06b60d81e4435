using UnityEngine;

/// <summary>
/// Immagine nella meta' sinistra della carta, testo nella meta' destra.
/// </summary>
public class RightTextLeftImage : AnchorType {

	/// <summary>
	/// Ognuno dei due puo' mancare.
	/// </summary>
	public override void UpdateAnchor(GameObject parent, UIWidget image, UIWidget label) {
		if (image != null)
			Anchor(parent, image, 0f, 0.5f);
		if (label != null)
			Anchor(parent, label, 0.5f, 1f);
	}
}
