/*
 * Each time this object is enabled, it looks up the NavigationViewScena by tag once and asks it to
 * refresh the description's height tween.
 */
using UnityEngine;

public class DescriptionNavView : MonoBehaviour {
	NavigationViewScena nav;

	public void OnEnable()
	{
		if(!nav)
		{
			nav=GameObject.FindGameObjectWithTag("NavigationView").GetComponent<NavigationViewScena>();
		}
		nav.refreshHeightTweenDescription();
	}


}
