using UnityEngine;
using System.IO;

public class CPreview : BaseController {

	public UILabel title;

	public UILabel description;

	public UITexture cover;

	/// <summary>
	/// Vista dei credits dell'episodio (null se non ne ha), aperta dal bottone credits story.
	/// </summary>
	public GameObject viewCredit;

	private NavigationView nav;

	/// <summary>
	/// Carica nella preview i dati dell'episodio.
	/// </summary>
	/// <param name="srcCover">Nome della copertina nell'asset bundle del menu.</param>
	/// <param name="asset">Nome dell'asset bundle dell'episodio in StreamingAssets.</param>
	public void SetInfo(string title, string description, string srcCover, string asset, string idepisodio) {
		ControllerPreview controller = GetComponent<ControllerPreview>();
		controller.title = title;
		controller.linkAsset = "file://" + Path.Combine(Application.streamingAssetsPath, asset);
		controller.indexEpisodio = idepisodio;

		this.title.text = title;
		this.description.text = description;
		cover.mainTexture = ObjectManager.Get().assetBundle.Load(srcCover) as Texture2D;
	}

	void OnEnable() {
		// quando la preview è mostrata la barra di navigazione ne riporta titolo, descrizione e credits
		if (!nav)
			nav = GameObject.FindGameObjectWithTag("NavigationView").GetComponent<NavigationView>();
		nav.setTitle(title.text);
		nav.setDescription(description.text);
		if (viewCredit)
			nav.setViewButtonCreditsStory(viewCredit);
	}
}
