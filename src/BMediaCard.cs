/*
 * Builds a media card on top of the base card: it adds a CMediaCard controller, can hide the
 * background sprite, creates an image and a label child when the entity provides them, and hands
 * both widgets, the audio and an anchor type to the controller.
 */
using UnityEngine;

public class BMediaCard : BCard {

	[HideInInspector]
	public Entity.Media media;

	private CMediaCard controller;

	private bool disabledBackground;

	public BMediaCard(Entity.Media card, bool disableBackground = false) : base(card) {
		this.media = card;
		disabledBackground = disableBackground;
	}

	public override GameObject CreatePrefab(GameObject parent, string name, int depth = 1, AnchorType anchorType = null) { 
		GameObject cardGO = base.CreatePrefab(parent, name, depth);

		controller = cardGO.AddComponent<CMediaCard>();

		if (disabledBackground) {
			controller.GetComponent<UISprite>().enabled = false;
		}

		UIWidget imgWidget = null;
		UIWidget labelWidget = null;
		if (media.Img.Path != null) {
			// The caption is pinned to the base card's background on its bottom, left and right
			// sides.
			if (media.Img.Caption != null) {
				media.Img.Caption.TargetsAnchor.bottom = base.controller.background.gameObject;
				media.Img.Caption.TargetsAnchor.left= base.controller.background.gameObject;
				media.Img.Caption.TargetsAnchor.right = base.controller.background.gameObject;
			}
			BImage bImage = new BImage(media.Img);
			// Depth 302 for the image and 303 for the label keep the label drawn above the image.
			imgWidget = bImage.CreatePrefab(cardGO, "Texture", 302).GetComponent<UIWidget>();
		}
		if (media.Text != null && media.Text.Description != null) {
			BLabel bLabel = new BLabel(media.Text);
			labelWidget = bLabel.CreatePrefab(cardGO, "Label", 303).GetComponent<UIWidget>();
		}

		AnchorType at = null;
		// For "FullImageWithCaption" the anchor stays null.
		if(media.TypeAnchor != "FullImageWithCaption")
			at = AnchorType.Factory(media.TypeAnchor);
		controller.SetInfo(imgWidget, labelWidget, media.Audio, depth, at);
		return prefab;
	}
}
