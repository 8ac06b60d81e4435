using UnityEngine;

public class CViewCover : BaseController {

	public UITexture texture;

	public Sprite Cover;

	/// <summary>
	/// Preview dell'episodio aperta al click sulla copertina.
	/// </summary>
	public GameObject Preview;

	void Start() {
		texture.mainTexture = Cover.texture;
	}

	void OnClick() {
		GameObject.FindGameObjectWithTag("NavigationView").GetComponent<NavigationView>().PushDisableView(Preview);
	}
}
