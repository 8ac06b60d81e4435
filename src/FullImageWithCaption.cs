using UnityEngine;

/// <summary>
/// Immagine su tutta la carta con la didascalia sotto.
/// </summary>
public class FullImageWithCaption : AnchorType {

	/// <summary>
	/// label e' la didascalia: sta in basso con la sua altezza,
	/// l'immagine occupa il resto sopra di essa.
	/// margin segue l'ordine di Targets: x alto, y destra, z basso, w sinistra.
	/// </summary>
	public override void UpdateAnchor(GameObject parent, UIWidget image, UIWidget label) {
		if (targets == null)
			targets = new Targets(parent, parent, parent, parent);
		if (label != null) {
			label.leftAnchor.Set(targets.left.transform, 0f, margin.w);
			label.rightAnchor.Set(targets.right.transform, 1f, margin.y);
			label.bottomAnchor.Set(targets.bottom.transform, 0f, margin.z);
			ResetAnchor(label);
		}
		if (image != null) {
			image.leftAnchor.Set(targets.left.transform, 0f, margin.w);
			image.rightAnchor.Set(targets.right.transform, 1f, margin.y);
			image.topAnchor.Set(targets.top.transform, 1f, margin.x);
			if (label != null)
				image.bottomAnchor.Set(label.cachedTransform, 1f, 5f);
			else
				image.bottomAnchor.Set(targets.bottom.transform, 0f, margin.z);
			ResetAnchor(image);
		}
	}
}
