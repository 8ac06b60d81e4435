/*
 * Builds one level of the card matrix from loosely typed JSON. Each card entry is serialized back
 * to JSON and mapped onto the entity type named by its "Type" field, and the matching card builder
 * then adds it as a numbered child.
 */
using UnityEngine;
using LitJson;

public class BLevelMatrix : BaseBuilder {
	
	private const string PATH_PREFAB_LEVEL = "DataDriven/Episode/Matrix/Level";

	private LevelMatrix level;

	private CLevelMatrix controller;

	public BLevelMatrix(LevelMatrix level) {
		this.level = level;
	}

	public override GameObject CreatePrefab(GameObject parent, string name, int depth = 1, AnchorType anchorType = null) { 

		prefab = instancePrefab(parent, PATH_PREFAB_LEVEL, true);
		prefab.name = name;
		controller = prefab.GetComponent<CLevelMatrix>();
		
		controller.SetInfo(1.0f, depth);

		// Creazione delle carte del livello
		int i = 1;
		// Entries of any other type are skipped without taking a number, so child names stay
		// consecutive.
		foreach (JsonData card in level.Cards) {
			string json = card.ToJson();
			if (card["Type"].Equals("Media")) {
				Entity.Media mediaCard = JsonMapper.ToObject<Entity.Media>(json);
				BMediaCard mCard = new BMediaCard(mediaCard);
				mCard.CreatePrefab(prefab, (i++).ToString("D2"));
			}
			else if (card["Type"].Equals("Flip")) {
				Entity.Flip flip = JsonMapper.ToObject<Entity.Flip>(json);
				BFlipCard fCard = new BFlipCard(flip);
				// Flip cards always get depth 1, whatever depth this level received.
				fCard.CreatePrefab(prefab, (i++).ToString("D2"), 1);
			}
			else if (card["Type"].Equals("Video")) {
				Entity.Video video = JsonMapper.ToObject<Entity.Video>(json);
				BVideoCard bVideo = new BVideoCard(video);
				bVideo.CreatePrefab(prefab, (i++).ToString("D2"));
			}
		}

		return prefab;
	}
}
