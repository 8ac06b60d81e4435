/*
 * State with audio and text both off: handle stops audio and hides the description. The text
 * button moves to AudioOffTextOnState and the audio button to AudioOnTextOffState2, and each new
 * state is applied at once.
 */
using UnityEngine;

public class AudioOffTextOffState : NavMachineState {


	public AudioOffTextOffState(NavigationView nav, NavMachine navMachine)
    {
        this.nav = nav;
		this.navMachine = navMachine;
	}
	
	
	public override void handle()
	{
        nav.playAudio(false);

        nav.ShowHideDescription(false,null);

    }
	

    public override void pressButtonText()
    {
     
        navMachine.currentState = new AudioOffTextOnState(nav, navMachine);
        navMachine.currentState.handle();
    }

    public override void pressButtonAudio()
    {

        navMachine.currentState = new AudioOnTextOffState2(nav, navMachine);
        navMachine.currentState.handle();
    }
  
}
