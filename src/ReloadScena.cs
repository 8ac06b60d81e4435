/*
 * When clicked, loads the scene named sceneLoader, replacing the current scene.
 */
using UnityEngine;
using TouchScript.Gestures;

public class ReloadScena: MonoBehaviour
{
	public ReloadScena()
	{

	}
	
	void OnClick() 
	{ 
		Application.LoadLevel("sceneLoader");
	}	
}
