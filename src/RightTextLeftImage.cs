using UnityEngine;

/// <summary>
/// Immagine nella meta' sinistra della carta, testo nella meta' destra.
/// </summary>
public class RightTextLeftImage : AnchorType {

	/// <summary>
	/// obj1 e' l'immagine, obj2 il testo; ognuno puo' mancare.
	/// </summary>
	public override void UpdateAnchor(GameObject parent, UIWidget obj1, UIWidget obj2) {
		if (obj1 != null)
			Anchor(parent, obj1, 0f, 0.5f);
		if (obj2 != null)
			Anchor(parent, obj2, 0.5f, 1f);
	}
}
