/*
 * On start, finds the object tagged NavigationView. If it is missing, this logs an error and
 * stops; otherwise it disables the credits button and turns the navigation buttons on.
 */
using UnityEngine;

public class CreditsButton : MonoBehaviour {
	GameObject nav;
	// Use this for initialization
	void Start () {
		
		nav = GameObject.FindGameObjectWithTag("NavigationView");
		if(nav == null)
		{
			Debug.LogError("Componente Navigationview non trovata");
			return;
		}
		nav.GetComponent<NavigationView>().disableCreditsButton();
		nav.GetComponent<NavigationView>().toogleActiveButtons(true);
	}

	
}
