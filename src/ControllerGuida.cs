/*
 * Whenever enabled, looks up the NavigationView by tag once, then hides its guide button and
 * disables its credits button.
 */
using UnityEngine;

public class ControllerGuida : MonoBehaviour {
	NavigationView nav;

	public void OnEnable()
	{
		if(!nav)
		{
			nav=GameObject.FindGameObjectWithTag("NavigationView").GetComponent<NavigationView>();
		}
		nav.activeGuidaButton(false);
		nav.disableCreditsButton();
	}


}
