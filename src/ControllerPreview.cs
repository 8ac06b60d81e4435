/*
 * Controls an episode preview. While enabled, it listens for flick gestures and sets the shared
 * NavigationView buttons. A leftward flick calls next, which stops further flicks, hides the back
 * and guide buttons, and turns the page with loadScena as the callback. loadScena records the
 * episode link and id in ObjectManager, unloads the current asset bundle and starts
 * DownloadEpisode. That coroutine loads the Error scene when no bundle is stored and the Episode
 * scene otherwise.
 */
using UnityEngine;
using System.Collections;
using TouchScript;
using TouchScript.Gestures;
using TouchScript.Behaviors;

public class ControllerPreview : MonoBehaviour {
	PageScrollView page;
	NavigationView nav;
	public string title;
	public AudioClip sound;
	public string linkAsset;
	public string indexEpisodio;

	// Use this for initialization
	public void Awake () {
		page = transform.GetComponentInChildren<PageScrollView>();
	}

	public void OnEnable()
	{
		// The handler added here is removed in OnDisable, so enabling the preview repeatedly does
		// not stack handlers.
		GetComponent<FlickGesture>().StateChanged +=new System.EventHandler<TouchScript.Events.GestureStateChangeEventArgs>(HandleFlick);
		if(!nav)
		{
			nav=GameObject.FindGameObjectWithTag("NavigationView").GetComponent<NavigationView>();
		}
		nav.disableCreditsButton();
		nav.activeGuidaButton(false);
	}
	public void OnDisable()
	{
		GetComponent<FlickGesture>().StateChanged -= HandleFlick;
		nav.activeButtonCreditsStory(false);
	}




	// Use this for initialization
	void Start () {
		page = transform.GetComponentInChildren<PageScrollView>();
		
	}


	public void disable()
	{
		this.gameObject.SetActive(false);
	}


	public void active()
	{
		this.gameObject.SetActive(true);
	}


	private void HandleFlick(object sender, TouchScript.Events.GestureStateChangeEventArgs e)
	{
		if (e.State == TouchScript.Gestures.Gesture.GestureState.Recognized)
		{
			float direction;
			FlickGesture gesture =  sender as  FlickGesture;

			direction=gesture.ScreenFlickVector.x;
			// A negative x means a flick toward the left; flicks to the right are ignored.
			if(direction<0)
			{
				next();
			}
		}
		
		
	}

	public void next()
	{
		// The handler is removed first, so later flicks cannot call next again while the page
		// turns.
		GetComponent<FlickGesture>().StateChanged -= HandleFlick;
		Destroy(GetComponent<BoxCollider>());
		nav.backButton.SetActive(false);
		nav.activeGuidaButton(false);
		page.NextPage(loadScena);
	}

	void disableObjs(GameObject[] objs)
	{
		for(int i=0;i<objs.Length;i++)
		{
			objs[i].SetActive(false);
		}
	}

	void loadScena()
	{
		//QUANDO CARICO LA SCENA E ROBA
		ObjectManager.Get().linkAssetBundleDownload=linkAsset;
		ObjectManager.Get().idepisodio = indexEpisodio;
		// Unload(true) also frees every asset already loaded from the old bundle.
		ObjectManager.Get().assetBundle.Unload(true);
		StartCoroutine(DownloadEpisode());
	}


	public void loadCredits()
	{
		Application.LoadLevelAsync(4);
		
	}

	public void reloadStart()
	{
		Application.LoadLevelAsync(0);
		
	}
	public IEnumerator DownloadEpisode ()
	{
		string assetBundle = ObjectManager.Get().linkAssetBundleDownload;
		UIWidget progress = GameObject.FindGameObjectWithTag("progress").GetComponent<UIWidget>();

		// Waits for the nested download. Its callback is the only place the new bundle is stored,
		// and the null check below uses that value to choose between the Error and Episode scenes.
		yield return StartCoroutine(ObjectManager.Get().cDownload.LoadAssetBundle
		                            (assetBundle,
		                             ObjectManager.Get().version.v,
		                             (value) => {
			ObjectManager.Get().assetBundle = value;
			
		},progress));

		if (ObjectManager.Get().assetBundle == null)
		{
			Debug.LogWarning ("Impossibile scaricare asset");
			Application.LoadLevel("Error");
		}
		else
		{

			Application.LoadLevelAsync("Episode");
		}

		
	}



}
