using UnityEngine;

public class SetAlphaScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		this.gameObject.GetComponent<TweenAlpha>().value = 0;
	}
}
