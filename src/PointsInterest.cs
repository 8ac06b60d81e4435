/*
 * On start, anchors this panel's left, right and bottom edges to the enclosing UIRoot, then
 * refreshes every child UIRect so its anchors are recomputed against the panel.
 */
using UnityEngine;

public class PointsInterest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		UIRoot uiRoot = NGUITools.FindInParents<UIRoot>(gameObject);
		UIPanel panel = GetComponent<UIPanel>();
		panel.leftAnchor.target = uiRoot.transform;
		panel.rightAnchor.target = uiRoot.transform;
		panel.bottomAnchor.target = uiRoot.transform;
		panel.ResetAnchors();
		UIRect[] rects = GetComponentsInChildren<UIRect>();
		for(int i=0;i<rects.Length;i++){
			rects[i].UpdateAnchors();
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
}
