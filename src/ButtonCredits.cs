/*
 * Clicking this widget replaces the current scene with the scene named "Credits".
 */
using UnityEngine;

public class ButtonCredits : MonoBehaviour {

	void OnClick()
	{
		loadCredits();
	}

	void loadCredits()
	{
		Application.LoadLevel("Credits");
	}
}
