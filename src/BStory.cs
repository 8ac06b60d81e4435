/*
 * Builds the scroll view of an episode: it instances the prefab, switches to its first child,
 * which carries the CScrollview controller, then builds each level under that child.
 */
using UnityEngine;

/// <summary>
/// Costruisce l'instanza di tipo Scrollview.
/// </summary>
public class BStory : BaseBuilder {

	#region Costante
	private const string PATH_PREFAB = "DataDriven/Episode/Scrollview/Scrollview";
	#endregion

	private CScrollview controller;

	private Episode episode;

	private Story scrollview;

	#region Constructor

	public BStory(Story scrollview) {
		this.scrollview = scrollview;
	}
	#endregion

	/// <summary>
	/// Levels added after CreatePrefab are not built.
	/// </summary>
	public void AddLevel(Level level) {
		scrollview.Levels.Add(level);
	}

	public override GameObject CreatePrefab(GameObject parent, string name, int depth = 1, AnchorType anchorType = null) { 

		prefab = instancePrefab(parent, PATH_PREFAB, true);
		prefab.name = name;
		// From here on prefab is the inner child, so levels attach to it and it is returned
		// instead of the instanced root.
		prefab = prefab.transform.GetChild(0).gameObject;
		controller = prefab.GetComponent<CScrollview>();
		
		controller.SetInfo(scrollview);
		int i = 1;
		foreach (Level l in scrollview.Levels) {
			BLevel level = new BLevel(l);
			// Each level uses its own Depth; the depth argument is not used here.
			level.CreatePrefab(prefab, (i++).ToString("D2"), l.Depth);
		}

		return prefab;
	}

}
