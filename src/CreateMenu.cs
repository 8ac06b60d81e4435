using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using LitJson;

/// <summary>
/// Genera il menu dall'asset bundle "menu.unity3d" di StreamingAssets: la lista degli episodi (TextAsset "episodes")
/// diventa il coverflow, vista radice della barra di navigazione.
/// </summary>
public class CreateMenu : MonoBehaviour {

	private const string MENU = "menu.unity3d";

	IEnumerator Start () {
		UIWidget progress = GameObject.FindGameObjectWithTag("progress").GetComponent<UIWidget>();
		yield return StartCoroutine(ObjectManager.Get().cDownload.LoadAssetBundle(
			"file://" + Path.Combine(Application.streamingAssetsPath, MENU),
			ObjectManager.Get().version.v,
			(value) => { ObjectManager.Get().assetBundle = value; },
			progress));

		TextAsset list = ObjectManager.Get().assetBundle.Load("episodes") as TextAsset;
		BCoverflow coverflow = new BCoverflow(JsonMapper.ToObject<List<Episode>>(list.ToString()));
		coverflow.CreatePrefab(GameObject.FindGameObjectWithTag("UIRoot"), "Coverflow");
		GameObject.FindGameObjectWithTag("NavigationView").GetComponent<NavigationView>().PushNoDisableView(coverflow.prefab);
	}
}
