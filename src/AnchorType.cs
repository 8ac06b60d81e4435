/*
 * Turns a layout name into an anchoring strategy and supplies the shared anchoring step those
 * strategies use. Factory parses the name into TypeMedia and returns the matching subclass. The
 * UpdateAnchor overloads are empty hooks for subclasses, and Anchor pins a widget's four sides to
 * the Targets at given horizontal fractions, using the margin as offsets.
 */
using UnityEngine;

/// <summary>
/// Four side objects in top, right, bottom, left order; callers may leave sides null and fill them
/// later.
/// </summary>
public class Targets {
	public GameObject top, right, bottom, left;

	public Targets(GameObject top, GameObject right, GameObject bottom, GameObject left) {
		this.top = top;
		this.right = right;
		this.bottom = bottom;
		this.left = left;
	}

	public Targets() {
	}
}

public abstract class AnchorType : IAnchorType {

	protected Targets targets;

	protected Vector4 margin = new Vector4(-95, -95, 95, 95);

	public AnchorType () {
	}

	public AnchorType (Targets targets) {
		this.targets = targets;
	}

	public void ResetAnchor(UIRect rect) {
		rect.ResetAndUpdateAnchors();
		rect.ResetAnchors();
		rect.UpdateAnchors();
		rect.ResetAnchors();
		rect.UpdateAnchors();
		rect.ResetAndUpdateAnchors();
	}

	public virtual void UpdateAnchor(UIWidget widget) {
	}

	/// <summary>
	/// Ancora il widget ai targets (o a tutto il padre) tra le frazioni orizzontali left e right, dentro il margine.
	/// margin segue l'ordine di Targets: x alto, y destra, z basso, w sinistra.
	/// </summary>
	protected void Anchor(GameObject parent, UIWidget widget, float left, float right) {
		// Falls back to the parent on every side, and the default is stored, so later calls on
		// this instance reuse it.
		if (targets == null)
			targets = new Targets(parent, parent, parent, parent);
		// Example: with one 1000-unit-wide parent, left 0 and right 0.5, the left edge lands at 0
		// + 95 and the right at 500 - 95, while bottom and top sit 95 inside the parent.
		widget.leftAnchor.Set(targets.left.transform, left, margin.w);
		widget.rightAnchor.Set(targets.right.transform, right, margin.y);
		widget.bottomAnchor.Set(targets.bottom.transform, 0f, margin.z);
		widget.topAnchor.Set(targets.top.transform, 1f, margin.x);
		ResetAnchor(widget);
	}

	public virtual void UpdateAnchor(GameObject parent, UIWidget widget) {
	}

	public virtual void UpdateAnchor(GameObject parent, UIWidget image, UIWidget label) {
	}

	public static AnchorType Factory(string media) {
		TypeMedia enumType;
		// Matching ignores case; an unknown or null name leaves enumType at the first declared
		// TypeMedia member, and any value not listed below yields FullImage.
		BaseBuilder.TryParseEnum<TypeMedia>(media, false, out enumType);
		switch (enumType) {
		case TypeMedia.FullImage: 
			return new FullImage();
		case TypeMedia.RightTextLeftImage:
			return new RightTextLeftImage();
		case TypeMedia.LeftTextRightImage:
			return new LeftTextRightImage();
		case TypeMedia.FullText:
			return new FullText();
		case  TypeMedia.FullImageWithCaption:
			return new FullImageWithCaption();
		default:
			return new FullImage();
		}
	}
}
