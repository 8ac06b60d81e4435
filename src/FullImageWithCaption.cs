using UnityEngine;

/// <summary>
/// Immagine su tutta la carta con la didascalia sotto.
/// </summary>
public class FullImageWithCaption : AnchorType {

	/// <summary>
	/// obj1 e' l'immagine, obj2 la didascalia: la didascalia sta in basso con la sua altezza,
	/// l'immagine occupa il resto sopra di essa.
	/// margin segue l'ordine di Targets: x alto, y destra, z basso, w sinistra.
	/// </summary>
	public override void UpdateAnchor(GameObject parent, UIWidget obj1, UIWidget obj2) {
		if (targets == null)
			targets = new Targets(parent, parent, parent, parent);
		if (obj2 != null) {
			obj2.leftAnchor.Set(targets.left.transform, 0f, margin.w);
			obj2.rightAnchor.Set(targets.right.transform, 1f, margin.y);
			obj2.bottomAnchor.Set(targets.bottom.transform, 0f, margin.z);
			ResetAnchor(obj2);
		}
		if (obj1 != null) {
			obj1.leftAnchor.Set(targets.left.transform, 0f, margin.w);
			obj1.rightAnchor.Set(targets.right.transform, 1f, margin.y);
			obj1.topAnchor.Set(targets.top.transform, 1f, margin.x);
			if (obj2 != null)
				obj1.bottomAnchor.Set(obj2.cachedTransform, 1f, 5f);
			else
				obj1.bottomAnchor.Set(targets.bottom.transform, 0f, margin.z);
			ResetAnchor(obj1);
		}
	}
}
