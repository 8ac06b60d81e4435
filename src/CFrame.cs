using UnityEngine;

/// <summary>
/// Controller di una frame: l'immagine e' la UITexture del prefab.
/// </summary>
public class CFrame : BaseController {

	public void SetInfo(Frame frame, Image img, int depth) {
		UITexture texture = GetComponent<UITexture>();
		texture.mainTexture = img.Texture;
		texture.depth = depth;
	}
}
