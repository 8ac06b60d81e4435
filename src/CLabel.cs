using UnityEngine;

/// <summary>
/// Controller di un testo di una carta: la UILabel (UILabelCustom) del prefab.
/// </summary>
public class CLabel : BaseController {

	public void SetInfo(string text, int depth, NGUIText.Alignment alignment) {
		UILabel label = GetComponent<UILabel>();
		label.text = text;
		label.depth = depth;
		label.alignment = alignment;
	}
}
