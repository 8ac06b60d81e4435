/*
 * Builds one coverflow entry: it loads the cover texture from the shared asset bundle, wraps it in
 * a sprite, and gives the sprite and the linked preview object to the cover view.
 */
using UnityEngine;

public class BViewCover : BaseBuilder {

	private const string PATH_PREFAB = "DataDriven/Menu/ViewCover";

	private CViewCover cViewCover;

	public BViewCover(
		string srcCover,
		GameObject preview) {
		this.SrcCover = srcCover;
		this.preview = preview;
	}

	private GameObject preview;

	public string SrcCover
	{ 
		get;
		set;
	}

	private Sprite Cover
	{ 
		get;
		set;
	}

	
	/************ABSTRACT METHODS*****************/
	public override GameObject CreatePrefab(GameObject parent, string name, int depth = 1, AnchorType anchorType = null) { 

		// The texture is looked up by name in the asset bundle held by ObjectManager, and the
		// sprite uses the whole texture with a centered pivot.
		Texture2D cover = ObjectManager.Get().assetBundle.Load(SrcCover) as Texture2D; 
		// Une to Resource.Load impossibili caricare dinamicamente le texture
		Cover = Sprite.Create(cover, new Rect(0,0,cover.width, cover.height), new Vector2(0.5f,0.5f));

		// false keeps the resource's original local scale; the result is read through prefab,
		// which instancePrefab sets.
		instancePrefab(parent, PATH_PREFAB, false);
		prefab.name = name;
		cViewCover = prefab.GetComponent<CViewCover>();

		cViewCover.Cover = Cover;
		cViewCover.Preview = this.preview;
		
		return prefab;
	}
}
