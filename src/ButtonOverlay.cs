/*
 * Clicking this widget plays the Overlay assigned in the inspector.
 */
using UnityEngine;

public class ButtonOverlay : MonoBehaviour {

	public Overlay overlay;

	void OnClick(){
		overlay.Play();
	}
}
