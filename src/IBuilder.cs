/*
 * Builds an entity's view by instantiating a prefab under a parent object.
 */
using UnityEngine;

public interface IBuilder {

	GameObject instancePrefab(GameObject parent, string path_prefab, bool resetTransformProperty = true);

	GameObject CreatePrefab(GameObject parent, string name, int depth = 1, AnchorType anchor = null);
}
