/*
 * On start, anchors this object's UIPanel to the nearest parent UIRoot. It then pushes the object
 * onto the tagged NavigationViewScena without disabling the current view.
 */
using UnityEngine;

public class BehaviorDefault : MonoBehaviour {
	NavigationViewScena nav;

	// Use this for initialization
	void Awake () {
	}

	void Start()
	{
        UIRoot r = NGUITools.FindInParents<UIRoot>(gameObject);
        GetComponent<UIPanel>().SetAnchor(r.transform);

		nav=GameObject.FindGameObjectWithTag("NavigationView").GetComponent<NavigationViewScena>();
		nav.PushNoDisableView(this.gameObject);
	}
}
