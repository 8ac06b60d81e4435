/*
 * State with audio off and text shown: handle stops audio and shows the description. The text
 * button hides the description again through AudioOffTextOffState, and the audio button starts
 * playback through AudioOnTextOffState2, which hides the text.
 */
using UnityEngine;

public class AudioOffTextOnState : NavMachineState {

	public AudioOffTextOnState(NavigationView nav, NavMachine navMachine)
    {
        this.nav = nav;
        this.navMachine = navMachine; 
	}
   
	
    public override void handle()
	{
        nav.playAudio(false);

        nav.ShowHideDescription(true,null);
    
    }


    public override void pressButtonText()
    {
  
        navMachine.currentState = new AudioOffTextOffState(nav, navMachine);
        navMachine.currentState.handle();
    }

    public override void pressButtonAudio()
    {
        
        navMachine.currentState = new AudioOnTextOffState2(nav, navMachine);
        navMachine.currentState.handle();
    }
 

}
