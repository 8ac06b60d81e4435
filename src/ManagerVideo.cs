using UnityEngine;

public class ManagerVideo : MonoBehaviour {
	
	//URL mp4 
	public string url;
	
	//URL per il desktop
	public string urlOgv;
	
	/// <summary>
	/// Is the video streaming or not
	/// </summary>
	public bool streaming;
	
	public Progress progress;
	
	public UITexture preview;
	
	private void Start () {
		
		// AddComponent runs Awake at once but Start later, so the fields set here are in place
		// before Start. Only urlOgv is passed on.
		VideoStreamingDesktop temp = gameObject.AddComponent<VideoStreamingDesktop>();
		temp.url = urlOgv;
		temp.streaming = streaming;
		temp.progress = progress;
		temp.preview = preview;

	}
	
	
	private void Update () {
		
	}
}
