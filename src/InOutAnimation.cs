using UnityEngine;

/// <summary>
/// RequireComponent makes Unity add UIPlayTween and TweenAlpha, so the GetComponent call in Start
/// finds one.
/// </summary>
[RequireComponent(typeof(UIPlayTween))]
[RequireComponent(typeof(TweenAlpha))]
public class InOutAnimation : MonoBehaviour {
	
	
	
	/// <summary>
	/// The UI play tween
	/// </summary>
	private UIPlayTween playTween;



	private void Start () {
		
		playTween = GetComponent<UIPlayTween>();
		
	}
	
	
	private void Update () {
		
	}
	
	//Prima che entri 
	private void In(){
		
	}
	
	
	
	//Alla fine dell'animazione 
	private void Out(){
		
		
	}
	
	
}
