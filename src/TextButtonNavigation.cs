/*
 * Forwards a click to pressButtonText on the NavMachine of the object tagged NavigationView, which
 * Start finds. That object must carry a NavMachine component.
 */
using UnityEngine;

public class TextButtonNavigation : MonoBehaviour {

    GameObject nav;
	// Use this for initialization
	void Start ()
    {
        nav = GameObject.FindGameObjectWithTag("NavigationView");
        if (nav == null)
            Debug.LogError("Componente Navigationview non trovata");
	   

	}

    void OnClick()
    {
        nav.GetComponent<NavMachine>().pressButtonText();
    }

}
