using UnityEngine;

public class Progress : MonoBehaviour {
	public UIWidget bar;
	public UILabel label;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void statusProgress (float value){
		// value is the relative position along the anchor target: 0.5 puts the right edge halfway.
		bar.rightAnchor.Set (value, 0f);
	}
	public void setText (string value, Color color){
		label.text = value;
		label.color = color;
	}
}
