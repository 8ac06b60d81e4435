using UnityEngine;

/// <summary>
/// Builder per la costruzione dell'instanza di tipo Level.
/// </summary>
public class BLevel : BaseBuilder {

	/// <summary>
	/// Path del prefab del livello.
	/// </summary>
	private const string PATH_PREFAB = "DataDriven/Episode/ScrollView/Level";

	private CLevel controller;

	private Episode episode;

	/// <summary>
	/// Var di tipo Entity
	/// </summary>
	private Level level;

	public BLevel(Level level) {
		this.level = level;
	}

	public void AddContainer(FrameContainer container) {
		level.Containers.Add(container);
	}

	public override GameObject CreatePrefab(GameObject parent, string name, int depth = 1, AnchorType anchorType = null) { 

		prefab = instancePrefab(parent, PATH_PREFAB, true);
		prefab.name = name;
		controller = prefab.GetComponent<CLevel>();

		controller.SetInfo(level);
		int i = 1;
		foreach (FrameContainer c in level.Containers) {
			BFrameContainer container = new BFrameContainer(c);
			container.CreatePrefab(prefab, (i++).ToString("D2"), depth);
		}
		return prefab;
	}
}
