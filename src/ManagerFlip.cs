/*
 * Each click plays the object's UIPlayTween forward exactly when its play direction is Forward.
 */
using UnityEngine;

public class ManagerFlip : MonoBehaviour {

	private UIPlayTween tween;

	private void Start(){
		
		tween = GetComponent<UIPlayTween>();
		
	}
	
	private void OnClick(){
		
		Debug.Log("AVVIO");
		tween.Play(tween.playDirection == AnimationOrTween.Direction.Forward);
	}
}
