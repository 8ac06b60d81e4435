/*
 * Builds a two-sided card: it instances the flip prefab, then builds one media card under each
 * face's parent, front and back, using the same depth.
 */
using UnityEngine;

public class BFlipCard : BaseBuilder {

	private const string PATH_PREFAB = "DataDriven/Episode/Matrix/Cards/CardFlip";

	private Entity.Flip flip;

	private CFlip controller;

	public BFlipCard(Entity.Flip card) {
		flip = card;
	}
	
	public override GameObject CreatePrefab(GameObject parent, string name, int depth = 1, AnchorType anchorType = null) { 
		prefab = instancePrefab(parent, PATH_PREFAB, true);
		prefab.name = name;
		controller = prefab.GetComponent<CFlip>();

		// true hides the front card's own background sprite, while the back keeps it; each face
		// uses its own builder, so this builder's prefab stays the flip root.
		BMediaCard mediaCard = new BMediaCard(flip.Front, true);
		mediaCard.CreatePrefab(controller.parentFront, "Front", depth, null);

		mediaCard = new BMediaCard(flip.Back, false);
		mediaCard.CreatePrefab(controller.parentBack, "Back", depth, null);
		
		return prefab;
	}
}
