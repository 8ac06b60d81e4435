using UnityEngine;

public class CaptureGlossario : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick()
	{
		UILabel Label = GetComponent<UILabel>();
		string url = Label.GetUrlAtPosition(UICamera.lastHit.point);

		Debug.Log("Clicked on: " + url);
		UITooltip.ShowText(url);
	}

	void OnTooltip()
	{ 
		Debug.Log("tooltip");
	}
}
