/*
 * Builds an image element and, when the entity has a caption, builds the caption beside it and
 * lays both out.
 */
using UnityEngine;

public class BImage : BaseBuilder {

	private const string PATH_PREFAB_TEXTURE = "DataDriven/Episode/Matrix/Cards/Elements/Texture";

	private Image image;

	private CImage controller;

	public BImage(Image image) {
		this.image = image;
	}

	public override GameObject CreatePrefab(GameObject parent, string name, int depth = 1, AnchorType anchorType = null) {

		prefab = instancePrefab(parent, PATH_PREFAB_TEXTURE, true);
		prefab.name = name;
		controller = prefab.GetComponent<CImage>();

		// The image takes the requested depth, and so does its caption.
		controller.SetInfo(image.Texture, depth, null);

		// The caption's alignment is forced to center whatever the entity held.
		if (image.Caption != null) {
			// Targets
			image.Caption.Align = NGUIText.Alignment.Center;
			// Only sides still null are pointed at this image, so sides a caller set beforehand,
			// such as BMediaCard's card background, are kept.
			if (image.Caption.TargetsAnchor.top == null) {
				image.Caption.TargetsAnchor.top = this.prefab;
			}
			if (image.Caption.TargetsAnchor.left == null) {
				image.Caption.TargetsAnchor.left = this.prefab;
			}
			if (image.Caption.TargetsAnchor.bottom == null) {
				image.Caption.TargetsAnchor.bottom = this.prefab;
			}
			if (image.Caption.TargetsAnchor.right == null) {
				image.Caption.TargetsAnchor.right = this.prefab;
			}

			UIWidget thisWidget = this.prefab.GetComponent<UIWidget>();
			// The layout choice depends on the screen shape: 1920x1080 gives about 1.78 and takes
			// the first branch, while 1024x768 gives about 1.33 and takes the second.
			float ratio = (float)(Screen.width) / Screen.height;
			GameObject captionPrefab = CreateCaption(image.Caption,image.Caption.TargetsAnchor, depth);
			UIWidget captionWidget = captionPrefab.GetComponent<UIWidget>();
			UILabelCustom labelCustom = captionPrefab.GetComponent<UILabelCustom>();
			// This size applies after BLabel has set 24, so captions end up at 15.
			labelCustom.fontSize = 15;

			// The caption spans its parent's width, inset 22 units on each side.
			captionWidget.leftAnchor.Set(prefab.transform.parent,0f,22f);
			captionWidget.rightAnchor.Set(prefab.transform.parent,1f,-22f);

			// Wide screens: the caption sits 22 above the parent's bottom and grows in height with
			// its text, while the image's bottom rests 5 above the caption's top and the image is
			// inset 95 units on each side.
			if (ratio > 1.5f) {
				thisWidget.bottomAnchor.Set(captionPrefab.transform, 1f, 5f);
				captionWidget.bottomAnchor.Set(prefab.transform.parent, 0f, 22f);
				labelCustom.overflowMethod = UILabel.Overflow.ResizeHeight;
				thisWidget.leftAnchor.Set(captionPrefab.transform.parent, 0f, 95f);
				thisWidget.rightAnchor.Set(captionPrefab.transform.parent, 1f, -95f);
			}
			else {
				// Narrow screens: the image fills the parent from its top to 60 above its bottom,
				// inset 40. The caption runs from 4 below the image's bottom to 22 above the
				// parent's bottom, and its text shrinks to fit.
				thisWidget.topAnchor.Set(captionPrefab.transform.parent, 1f, 0f);
				thisWidget.bottomAnchor.Set(captionPrefab.transform.parent, 0f, 60f);
				thisWidget.leftAnchor.Set(captionPrefab.transform.parent, 0f, 40f);
				thisWidget.rightAnchor.Set(captionPrefab.transform.parent, 1f, -40f);
				captionWidget.topAnchor.Set(thisWidget.cachedTransform, 0f,-4f);
				captionWidget.bottomAnchor.Set(captionWidget.cachedTransform.parent,0f,22f);
				labelCustom.overflowMethod = UILabel.Overflow.ShrinkContent;
			}
		}

		return prefab;
	}

	public GameObject CreateCaption(Label caption, Targets targets, int depth) {
		BLabel bLabel = new BLabel(caption);
		AnchorType anchor = null;
		// The caption is a sibling of the image, under the same parent, and gets no AnchorType, so
		// BLabel applies none.
		GameObject captionGo = bLabel.CreatePrefab(this.prefab.transform.parent.gameObject, "Caption", depth, anchor);
		return captionGo;
	}
}
