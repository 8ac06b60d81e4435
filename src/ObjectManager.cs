using UnityEngine;

/// <summary>
/// Dati condivisi tra le scene: una sola istanza, che sopravvive ai caricamenti di scena.
/// </summary>
public class ObjectManager {

	private static ObjectManager instance;

	/// <summary>
	/// Asset bundle caricato: quello del menu o quello dell'episodio scaricato.
	/// </summary>
	public AssetBundle assetBundle;

	public string linkAssetBundleDownload;

	public string idepisodio;

	public Version version = new Version();

	public CDownload cDownload = new CDownload();

	public static ObjectManager Get() {
		if (instance == null)
			instance = new ObjectManager();
		return instance;
	}

	/// <summary>
	/// Larghezza dello schermo in unità della UIRoot (serve un oggetto con tag "UIRoot").
	/// </summary>
	public float getWidth() {
		UIRoot root = GameObject.FindGameObjectWithTag("UIRoot").GetComponent<UIRoot>();
		float height_ratio = (float)root.activeHeight / Screen.height;
		return Mathf.Ceil(NGUITools.screenSize.x * height_ratio);
	}
}
