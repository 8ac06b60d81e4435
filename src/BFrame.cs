using UnityEngine;

/// <summary>
/// Builder per la costruzione dell'instanza di tipo Frame.
/// </summary>
public class BFrame : BaseBuilder {

	#region Constants

	/// <summary>
	/// Path del prefab del frame.
	/// </summary>
	private const string PATH_PREFAB = "DataDriven/Episode/ScrollView/Frame";
	#endregion

	private Frame frame;

	private CFrame controller;


	#region Constructor

	public BFrame(Frame frame) {
		this.frame = frame;
	}
	#endregion

	public override GameObject CreatePrefab(GameObject parent, string name, int depth = 1, AnchorType anchorType = null) { 

		prefab = instancePrefab(parent, PATH_PREFAB, true);
		prefab.name = name;
		controller = prefab.GetComponent<CFrame>();
		controller.SetInfo(frame, frame.Img, depth);

		if (frame.IconPoints != null) {

			BIconPoint bPoint;

			foreach (IconPoint point in frame.IconPoints) {

				bPoint = new BIconPoint(point);
				bPoint.CreatePrefab(prefab, point.ID, 100); // 100 è il depth per i point
			}
		}

		return prefab;
	}
}
