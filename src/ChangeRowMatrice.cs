using UnityEngine;

public class ChangeRowMatrice : MonoBehaviour {
	ControllerSwipeMatrice swipe;
	// Use this for initialization
	void Start () {
		swipe = transform.parent.transform.parent.transform.parent.GetComponentInChildren<ControllerSwipeMatrice>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		swipe.posVertical(int.Parse(gameObject.name));
	}
}
