/*
 * Builds a text element: it instances the label prefab, passes text, depth and alignment to its
 * controller, then applies an optional anchoring strategy and a fixed font size.
 */
using UnityEngine;

public class BLabel : BaseBuilder {
	
	private const string PATH_PREFAB_LABEL = "DataDriven/Episode/Matrix/Cards/Elements/Label";

	private Label label;

	public CLabel controller;

	public AnchorType anchorType;

	public BLabel(Label label) {
		this.label = label;
	}

	/// <summary>
	/// Only the description is set, so the label keeps the Label type's default alignment.
	/// </summary>
	public BLabel(string text) {
		this.label = new Label();
		label.Description = text;
	}

	public override GameObject CreatePrefab(GameObject parent, string name, int depth = 1, AnchorType anchor = null) { 
		prefab = instancePrefab(parent, PATH_PREFAB_LABEL, true);
		prefab.name = name;
		controller = prefab.GetComponent<CLabel>();

		controller.SetInfo(label.Description, depth, label.Align);

		// Without a strategy the label keeps the prefab's own anchors.
		if (anchor != null) {
			setAnchorType(anchor, prefab);
		}

		UILabelCustom uiLabel = prefab.GetComponent<UILabelCustom>();
		// Set after SetInfo, so it overrides what the controller chose; callers such as BImage can
		// set it again afterwards.
		uiLabel.fontSize = 24;

		return prefab;
	}

	/// <summary>
	/// Uses only the single-widget UpdateAnchor overload.
	/// </summary>
	public void setAnchorType(AnchorType anchor, GameObject obj) {
		anchor.UpdateAnchor(obj.GetComponent<UIWidget>());
	}
}
