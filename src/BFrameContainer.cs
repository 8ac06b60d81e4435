/*
 * Builds one container of frames. It instances the container prefab, adds the animation component
 * named by the entity, then builds each frame as a numbered child.
 */
using UnityEngine;

/// <summary>
/// Builder per la costruzione dell'instanza di tipo Frame Container.
/// </summary>
public class BFrameContainer : BaseBuilder {

	#region Constants

	/// <summary>
	/// Path del prefab del frame container.
	/// </summary>
	private const string PATH_PREFAB = "DataDriven/Episode/ScrollView/FrameContainer";
	#endregion

	private CFrameContainer controller;

	private Episode episode;

	/// <summary>
	/// Var di tipo Entity
	/// </summary>
	private FrameContainer container;

	#region Constructor

	public BFrameContainer(FrameContainer container) {
		this.container = container;
	}
	#endregion

	/// <summary>
	/// Adds to the entity's list; only frames added before CreatePrefab are built.
	/// </summary>
	public void AddFrame(Frame frame) {
		container.Frames.Add(frame);
	}

	public override GameObject CreatePrefab(GameObject parent, string name, int depth = 1, AnchorType anchorType = null) { 

		prefab = instancePrefab(parent, PATH_PREFAB, true);
		prefab.name = name;
		controller = prefab.GetComponent<CFrameContainer>();

		TypeAnimation enumType;
		// Case is ignored, and an unknown or null name leaves the first TypeAnimation member. Only
		// Corner and Fade add a component, so other values build a container with no animation.
		BaseBuilder.TryParseEnum<TypeAnimation>(container.Animation, false, out enumType);
		switch (enumType) {
		case TypeAnimation.Corner:
			prefab.AddComponent<Corner>();
			break;
		case TypeAnimation.Fade:
			prefab.AddComponent<Fade> ();
			break;
		}
		
		int i = 1;
		// Children are named "01", "02" and so on; past 99 the name grows to three digits.
		foreach (Frame f in container.Frames) {
			BFrame frame = new BFrame(f);
			GameObject gFrame = frame.CreatePrefab(prefab, (i++).ToString("D2"), depth);
		}
		return prefab;
	}
}
