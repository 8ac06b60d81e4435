/*
 * On click, pushes the assigned view onto the NavigationView found by tag in Start, using the push
 * that disables the current view.
 */
using UnityEngine;

public class ButtonCreditsStory : MonoBehaviour {
	public GameObject view;
	private NavigationView nav;
	// Use this for initialization
	void Start () {
		nav=GameObject.FindGameObjectWithTag("NavigationView").GetComponent<NavigationView>();
	}

	void OnClick()
	{
		nav.PushDisableView(view);
	}
}
