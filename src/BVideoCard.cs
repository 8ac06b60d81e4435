/*
 * Builds a video card by building a plain card and nesting the video player view inside it,
 * filling the card.
 */
using UnityEngine;

public class BVideoCard : BCard {

	private const string PATH_PREFAB = "DataDriven/Episode/Matrix/Cards/Video";

	private Entity.Video card;

	private CVideoCard controller;

	public BVideoCard(Entity.Video card) : base(card) {
		this.card = card;
	}
	
	public override GameObject CreatePrefab(GameObject parent, string name, int depth = 1, AnchorType anchorType = null) { 
		// base.CreatePrefab creates the card root and stores it in prefab.
		GameObject cardGO = base.CreatePrefab(parent, name, depth);

		// prefab is overwritten with the video child, so that child is what this method returns.
		prefab = instancePrefab(cardGO, PATH_PREFAB, true);
		prefab.name = "VIDEO";
		controller = prefab.GetComponent<CVideoCard>();

		controller.SetInfo(
			card.Preview.Texture, 
			card.Url, 
			card.UrlOgv, 
			card.Streaming, depth);

		UIWidget widget = prefab.GetComponent<UIWidget>();
		// Zero offsets on every side make the video cover the whole card.
		widget.SetAnchor(cardGO, 0, 0, 0, 0);
		// Anchors are recomputed when the object is enabled.
		widget.updateAnchors = UIRect.AnchorUpdate.OnEnable;

		return prefab;
	}
}
