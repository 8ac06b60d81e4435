/*
 * Front end of the narration state machine: it forwards button presses, swipes and handle to
 * currentState. The transition methods on that state replace currentState and then call handle on
 * the new one.
 */
using UnityEngine;

public class NavMachine : MonoBehaviour {


    public NavMachineState currentState;

    private NavigationView nav;

	// Use this for initialization
	public void Start () {

        nav = GameObject.FindGameObjectWithTag("NavigationView").GetComponent<NavigationView>();

        // Start finds the NavigationView by tag, then begins in AudioOnTextOffState and applies it
        // at once.
        currentState = new AudioOnTextOffState(nav, this);
        handle();
	
	}


    public void pressButtonText() {
        currentState.pressButtonText();
    }

    public void pressButtonAudio()
    {
        currentState.pressButtonAudio();
    }

    public void swipeRight() {
        currentState.swipeRight();
    }
    public void swipeLeft()
    {
        currentState.swipeLeft();
    }

    public void handle() {
        currentState.handle();
    }
	
}
