/*
 * Listens for flick gestures on this object while it is enabled and, on an upward flick, plays the
 * tween backwards and calls pressButtonText on the NavMachine of the object tagged NavigationView.
 */
using UnityEngine;
using TouchScript.Gestures;
using TouchScript.Events;

public class BoxNavigationView : MonoBehaviour {
	public UITweener tween;
	private GameObject nav;
	private AudioTextBehaviour audioTextManager;
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void OnEnable(){
		GetComponent<FlickGesture>().StateChanged += HandleFlick;	
		nav = GameObject.FindGameObjectWithTag("NavigationView");
		audioTextManager = nav.GetComponent<AudioTextBehaviour>();

	}

	public void OnDisable(){
		GetComponent<FlickGesture>().StateChanged -= HandleFlick;	
		
	}
	void HandleFlick (object sender, GestureStateChangeEventArgs e)
	{
		if (e.State != Gesture.GestureState.Recognized) {
			return;
				}
		else{

			FlickGesture s = sender as FlickGesture;
			// Only upward flicks react, since positive y is upward in Unity screen space.
			if(s.ScreenFlickVector.y > 0)
			{
				tween.PlayReverse();
				nav.GetComponent<NavMachine>().pressButtonText();
		    }
		}
	}
}
