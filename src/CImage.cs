using UnityEngine;

/// <summary>
/// Controller di un'immagine di una carta: la UITexture del prefab.
/// </summary>
public class CImage : BaseController {

	public void SetInfo(Texture2D texture, int depth, AnchorType anchor) {
		UITexture widget = GetComponent<UITexture>();
		widget.mainTexture = texture;
		widget.depth = depth;
		if (anchor != null)
			anchor.UpdateAnchor(widget);
	}
}
