using UnityEngine;

/// <summary>
/// Testo nella meta' sinistra della carta, immagine nella meta' destra.
/// </summary>
public class LeftTextRightImage : AnchorType {

	/// <summary>
	/// obj1 e' l'immagine, obj2 il testo; ognuno puo' mancare.
	/// </summary>
	public override void UpdateAnchor(GameObject parent, UIWidget obj1, UIWidget obj2) {
		if (obj1 != null)
			Anchor(parent, obj1, 0.5f, 1f);
		if (obj2 != null)
			Anchor(parent, obj2, 0f, 0.5f);
	}
}
