/*
 * Declares a Unity component with a parameterless constructor and an OnClick method.
 */
using UnityEngine;
using TouchScript.Gestures;

public class ButtonGuida: MonoBehaviour
{
	public ButtonGuida()
	{

	}
	
	void OnClick() 
	{ 
        
	
		
	}	
}
