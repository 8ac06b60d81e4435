/*
 * Builds an icon point and, when the entity carries a comics bubble, turns the point into a
 * trigger for that bubble.
 */
using UnityEngine;

public class BIconPoint : BaseBuilder {

	private const string PATH_PREFAB = "DataDriven/Episode/ScrollView/IconPoint";

	private IconPoint iconPoint;

	private CIconPoint controller;

	public BIconPoint(IconPoint iconPoint) {
		this.iconPoint = iconPoint;
	}

	public override GameObject CreatePrefab(GameObject parent, string name, int depth = 1, AnchorType anchorType = null) {

		prefab = instancePrefab(parent, PATH_PREFAB, true);
		prefab.name = name;
		controller = prefab.GetComponent<CIconPoint>();

		controller.SetInfo(iconPoint);

		// The point's own button is removed, and the bubble is built under the point, anchored at
		// the top to the point's parent and at the bottom to the point itself, with left and right
		// left null. It then becomes the target of the point's tween.
		if (iconPoint.Comics != null) {
			controller.DestroyPointButton();
			BComicsPoint bComics = new BComicsPoint(iconPoint.Comics);
			GameObject comics = bComics.CreatePrefab(prefab, "comicspoint", depth);
			Targets targetsAnchor = new Targets(parent, null, prefab, null);
			bComics.controller.SetAnchor(targetsAnchor, iconPoint.Comics.Position);
			controller.playTween.tweenTarget = comics;
		}

		return prefab;
	}
}
