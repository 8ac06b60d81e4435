/*
 * Clicking this object plays the parent's UIPlayTween with forward set to false; Start fetches
 * that tween from the parent.
 */
using UnityEngine;
using LitJson;

public class PuntoInteresse : MonoBehaviour {

    public UIPlayTween tween;
	// Use this for initialization
	void Start () {
        tween = transform.parent.GetComponent<UIPlayTween>();
	}
	
  
    private  void OnClick()
    {

        tween.Play(false);
        
    }
}
