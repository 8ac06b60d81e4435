using UnityEngine;

/// <summary>
/// Immagine su tutta la carta, dentro il margine.
/// </summary>
public class FullImage : AnchorType {

	/// <summary>
	/// Ancora il widget a tutto il padre (o ai targets), dentro il margine.
	/// margin segue l'ordine di Targets: x alto, y destra, z basso, w sinistra.
	/// </summary>
	public override void UpdateAnchor(UIWidget widget) {
		if (targets == null) {
			GameObject parent = widget.cachedTransform.parent.gameObject;
			targets = new Targets(parent, parent, parent, parent);
		}
		widget.topAnchor.Set(targets.top.transform, 1f, margin.x);
		widget.rightAnchor.Set(targets.right.transform, 1f, margin.y);
		widget.bottomAnchor.Set(targets.bottom.transform, 0f, margin.z);
		widget.leftAnchor.Set(targets.left.transform, 0f, margin.w);
		ResetAnchor(widget);
	}

	public override void UpdateAnchor(GameObject parent, UIWidget obj1, UIWidget obj2) {
		if (targets == null)
			targets = new Targets(parent, parent, parent, parent);
		if (obj1 != null)
			UpdateAnchor(obj1);
	}
}
