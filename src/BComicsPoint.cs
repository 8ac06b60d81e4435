/*
 * Builds a comics bubble: it instances the bubble prefab under the given parent, names it, and
 * hands the entity's text to its controller.
 */
using UnityEngine;

public class BComicsPoint : BaseBuilder {

	private const string PATH_PREFAB = "DataDriven/Episode/Points/Fumetto";

	private Comics comics;

	public CComicsPoint controller;

	public BComicsPoint(Comics comics) {
		this.comics = comics;
	}
	
	public override GameObject CreatePrefab(GameObject parent, string name, int depth = 1, AnchorType anchorType = null) { 

		prefab = instancePrefab(parent, PATH_PREFAB, true);
		prefab.name = name;
		controller = prefab.GetComponent<CComicsPoint>();
		controller.SetInfo(comics.Text);

		return prefab;
	}
}
