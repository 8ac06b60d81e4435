using UnityEngine;

public class Close : MonoBehaviour {

	NavigationViewScena nav;
	public VideoFullScreenDesktop videoFull;
	// Use this for initialization
	void Start () {
		nav= GameObject.FindGameObjectWithTag("NavigationView").GetComponent<NavigationViewScena>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		videoFull.movieTexture.Stop();
		nav.Pop();
		nav.playSoundBackground();

    }
}
