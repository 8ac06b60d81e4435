using UnityEngine;

public class TestPivot : MonoBehaviour {

	UIWidget widget;

	// Use this for initialization
	void Start () {
		widget = GetComponent<UIWidget>();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
