using UnityEngine;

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

	public virtual void UpdateAnchor(GameObject parent, UIWidget widget) {
	}

	public virtual void UpdateAnchor(GameObject parent, UIWidget obj1, UIWidget obj2) {
	}

	public static AnchorType Factory(string media) {
		TypeMedia enumType;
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
