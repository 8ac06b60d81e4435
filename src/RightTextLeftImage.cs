using UnityEngine;

/// <summary>
/// Immagine nella meta' sinistra della carta, testo nella meta' destra.
/// </summary>
public class RightTextLeftImage : AnchorType {

	/// <summary>
	/// obj1 e' l'immagine, obj2 il testo; ognuno puo' mancare.
	/// margin segue l'ordine di Targets: x alto, y destra, z basso, w sinistra.
	/// </summary>
	public override void UpdateAnchor(GameObject parent, UIWidget obj1, UIWidget obj2) {
		if (targets == null)
			targets = new Targets(parent, parent, parent, parent);
		if (obj1 != null) {
			obj1.leftAnchor.Set(targets.left.transform, 0f, margin.w);
			obj1.rightAnchor.Set(targets.right.transform, 0.5f, margin.y);
			obj1.bottomAnchor.Set(targets.bottom.transform, 0f, margin.z);
			obj1.topAnchor.Set(targets.top.transform, 1f, margin.x);
			ResetAnchor(obj1);
		}
		if (obj2 != null) {
			obj2.leftAnchor.Set(targets.left.transform, 0.5f, margin.w);
			obj2.rightAnchor.Set(targets.right.transform, 1f, margin.y);
			obj2.bottomAnchor.Set(targets.bottom.transform, 0f, margin.z);
			obj2.topAnchor.Set(targets.top.transform, 1f, margin.x);
			ResetAnchor(obj2);
		}
	}
}
