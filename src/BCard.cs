/*
 * Builds a card by instancing the card prefab, naming it and passing the entity's background
 * texture and the depth to its CCard controller.
 */
using UnityEngine;

public class BCard : BaseBuilder {

	private const string PATH_PREFAB = "DataDriven/Episode/Matrix/Cards/Card";

	private Entity.Card card;

	public CCard controller;

	public BCard(Entity.Card card) {
		this.card = card;
	}
	
	public override GameObject CreatePrefab(GameObject parent, string name, int depth = 1, AnchorType anchorType = null) { 

		prefab = instancePrefab(parent, PATH_PREFAB, true);
		prefab.name = name;
		controller = prefab.GetComponent<CCard>();
		// The depth goes onto the card's widget, so cards with higher depth draw over those below.
		controller.SetInfo(card.Background.Texture, depth);

		return prefab;
	}
}
