using UnityEngine;

/// <summary>
/// Holds only a text field; Start and Update are empty.
/// </summary>
public class ViewCoverFlow : MonoBehaviour {

    public string text;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
