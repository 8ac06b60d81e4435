/*
 * Holds one episode's title, description, cover, asset name and id, and on CreatePrefab instances
 * the preview view and passes those values to its CPreview controller.
 */
using UnityEngine;

public class BPreview : BaseBuilder {

	private const string PATH_PREFAB = "DataDriven/Menu/Preview";

	private Texture2D texture;

	private CPreview cPreview;

	public BPreview(string title, 
		string description,
		string srcCover,
		string asset,
		string idepisodio) {
		// Logs the title every time a preview is built.
		Debug.Log("TITOLO " + title);
		Title = title;
		Description = description;
		SrcCover = srcCover;
		Asset = asset;
		Idepisodio = idepisodio;
	}

	public string Title
	{ 
		get;
		set;
	}

	public string Description
	{ 
		get;
		set;
	}

	public string SrcCover
	{ 
		get;
		set;
	}
	
	public string Asset
	{ 
		get;
		set;
	}
	
	public string Idepisodio
	{ 
		get;
		set;
	}

	/************ABSTRACT METHODS*****************/
	public override GameObject CreatePrefab(GameObject parent, string name, int depth = 1, AnchorType anchorType = null) { 
		prefab = instancePrefab(parent, PATH_PREFAB, true);
		prefab.name = name;
		cPreview = prefab.GetComponent<CPreview>();
	
		cPreview.SetInfo(
			this.Title ,
			this.Description,
			this.SrcCover,
			this.Asset,
			this.Idepisodio);

		return prefab;
	}

	/// <summary>
	/// Works only after CreatePrefab, because cPreview is assigned there; BCoverflow calls it after
	/// building the preview.
	/// </summary>
	public void setViewCredit(GameObject view) {
		cPreview.viewCredit = view;
	}
}
