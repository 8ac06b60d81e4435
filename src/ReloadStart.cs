/*
 * Reload loads the scene named Start, replacing the current scene.
 */
using UnityEngine;

public class ReloadStart: MonoBehaviour{
	public ReloadStart(){
		
	}	
    public void Reload(){
        Application.LoadLevel("Start");
    }
}
