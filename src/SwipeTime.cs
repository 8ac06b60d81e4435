using UnityEngine;

/// <summary>
/// Added by Create. Once duration seconds have passed since its first frame, it stops the swipe,
/// steps once forward or back, and removes itself.
/// </summary>
public class SwipeTime : MonoBehaviour {
	//questo script serve per rallentare l'animazione di swipe 
	private ControllerSwipe controllerSwipe;
	private float startTime;
	private bool forward;
	private float duration;

	// Use this for initialization
	void Start () {
		startTime = Time.time; //salvo secondo in cui parte swipe
		Debug.Log("STARTTIME");
	}
	
	// Update is called once per frame
	void Update () {
		float t = Time.time - startTime; //recupero parametro attuale

		// Time.time is scaled game time, so a lower timeScale delays the step.
		if (Time.time - startTime >= duration) { //se dopo duratata swipe

			controllerSwipe.stopSwipe(); //stop swipe

			if(forward) { //se andiomo avanti
				controllerSwipe.next(); //chiamo next
			} else {
				controllerSwipe.prev(); //chiamo prev
			}
			Destroy (this); //distriggo non facendo piu update
		}
	}

	public static SwipeTime Create(GameObject go, ControllerSwipe controllerSwipe, float duration, bool forward) {
		SwipeTime swipeTime = go.AddComponent<SwipeTime> ();
		swipeTime.controllerSwipe = controllerSwipe;
		swipeTime.duration = duration;
		swipeTime.forward = forward;
		swipeTime.enabled = true;
		return swipeTime;
	}
}
