/*
 * Toggles a background's fade. Start sets the tween value to 0. Each Change activates the
 * background if needed, then plays the tween in reverse when alpha is above 0 and forward
 * otherwise.
 */
using UnityEngine;

public class ChangeBackground : MonoBehaviour {
	public GameObject background;
	TweenAlpha alpha;
	// Use this for initialization
	void Start () {
		alpha =  background.GetComponent<TweenAlpha>();
		alpha.value =0;
	}

	public void Change()
	{
		if(!background.activeInHierarchy)
		{
			background.SetActive(true);
		}
		if(alpha.value>0)
		{
			alpha.PlayReverse();
			Debug.Log("reverse");
		}
		else
		{
			alpha.PlayForward();
			Debug.Log("forward");
		}
	}
}
