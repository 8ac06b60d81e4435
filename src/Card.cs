using UnityEngine;

/// <summary>
/// 1-based card to open in the row below or above after a vertical step. 0 leaves that row where it
/// is.
/// </summary>
public class Card : MonoBehaviour {
    //X i cambi di pagine
    public int indexRowDown = 1;
    public int indexRowUp = 1;


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public int getIndexRowDown()
    {
        return indexRowDown;
    }

    public int getIndexRowUp()
    {
        return indexRowUp;
    }
}
