/*
 * Declares ways to anchor a widget, or an image and label, inside a parent.
 */
using UnityEngine;

public interface IAnchorType {

	void ResetAnchor(UIRect rect);
	void UpdateAnchor(UIWidget widget);
	void UpdateAnchor(GameObject parent, UIWidget widget);
	void UpdateAnchor(GameObject parent, UIWidget image, UIWidget label);
}
