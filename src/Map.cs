/*
 * Pages a map through its child screens with horizontal flicks, moving the dot indicator and
 * playing a container animation forward or in reverse. A tap pushes the current page's preview
 * onto the NavigationView as a disabled view. Start first pushes the map itself onto that view.
 */
using UnityEngine;
using System.Collections.Generic;
using TouchScript.Gestures;
using TouchScript.Events;

[RequireComponent(typeof(FlickGesture))]
[RequireComponent(typeof(BoxCollider))]
public class Map : MonoBehaviour {
	private BaseContainerAnimation containerAnim;
	private int current = 0;
	public NavigationDotEpisodio navDot;
	public List<GameObject> previews;
	public float Scale = 1.1f;
	public float Time = 0.333f;
	
	private Vector3 _origiginalScale;
	private int _tweenUp;
	private int _tweenDown;
	
	private GameObject nav;
	
	void Awake () {
		_origiginalScale = gameObject.transform.localScale;
		nav = GameObject.FindGameObjectWithTag ("NavigationView");
		if (nav == null) Debug.LogError ("Componente Navigationview non trovata");
	}
	
	public void OnEnable () {
		GetComponent<FlickGesture>().StateChanged += Swipe;
		GetComponent<TapGesture>().StateChanged += HandleTap;
	}
	public void OnDisable () {
		GetComponent<FlickGesture>().StateChanged -= Swipe;
		GetComponent<TapGesture>().StateChanged -= HandleTap;
	}
	
	void Start () {
		containerAnim = GetComponent<BaseContainerAnimation> ();
		if (containerAnim == null) Debug.LogError ("Animazione non definita");
		// Dots number childCount - 2, which matches the 0 to childCount - 3 range Swipe keeps for
		// current; 5 children give 3 dots and indexes 0 to 2.
		navDot.SetDotGrid (transform.childCount - 2);
		nav.GetComponent<NavigationView>().Push (gameObject, false, false, null);
	}
	
	void Update () {
		
	}
	
	private void Swipe (object sender, GestureStateChangeEventArgs e) {
		if (e.State == Gesture.GestureState.Recognized) {
			float dir;
            var gesture = sender as FlickGesture;
			dir = gesture.ScreenFlickVector.x;
			// A flick with positive x steps back and any other flick steps forward; both are
			// refused while the animation still plays, which keeps current, the dots and the
			// animation in step.
			if (dir > 0) {
				if (current > 0 && containerAnim.IsPlaying() == false) {
					current --;
					navDot.ChangePosition (current);
					containerAnim.PlayReverse ();
				}
			} else {
				if (current < transform.childCount - 3 && containerAnim.IsPlaying() == false) {
					current ++;
					navDot.ChangePosition (current);
					containerAnim.PlayForward ();
				}
			}
		}
	}
	private void HandleTap (object sender, GestureStateChangeEventArgs e) {
		if (e.State == Gesture.GestureState.Recognized) {
			// previews is indexed by current, so it needs an entry for every page.
			nav.GetComponent<NavigationView>().PushDisableView (previews[current]);
		}
	}
	
	// Gesture event handlers
	private void HandlePress (object sender, GestureStateChangeEventArgs e) {
		if (e.State == Gesture.GestureState.Recognized) {
			var gesture = sender as PressGesture;
			ScaleUp (gesture.gameObject);
		}
	}
	
	private void HandleRelease (object sender, GestureStateChangeEventArgs e) {
		if (e.State == Gesture.GestureState.Recognized) {
			var gesture = sender as ReleaseGesture;
			ScaleDown(gesture.gameObject);
		}
	}
	
	private void ScaleDown (GameObject o) {
		_tweenDown = LeanTween.scale(o, _origiginalScale, Time).setEase(LeanTweenType.easeSpring).id;
	}
	
	private void NextNavPoint () {
		
	}
	
	private void PrevNavPoint () {
		
	}
	
	private void ScaleUp (GameObject o) {
		// Cancelling both tweens first stops a running scale-down from fighting the new scale-up;
		// x and y grow by Scale, so 1.1 gives 110%, while z keeps its original value.
		LeanTween.cancel(o, _tweenUp);
		LeanTween.cancel(o, _tweenDown);
		var v = Vector3.Scale(_origiginalScale, new Vector3(Scale, Scale, 1f));
		_tweenUp = LeanTween.scale(o, v, Time).setEase(LeanTweenType.easeSpring).id;
	}
}
