/*
 * NavMachine.Start begins in this state: handle plays audio and hides the description. Either
 * button leads to AudioOffTextOnState, because pressButtonAudio just calls pressButtonText.
 */
using UnityEngine;

public class AudioOnTextOffState : NavMachineState
{

    public AudioOnTextOffState(NavigationView nav, NavMachine navMachine)
    {
        this.nav = nav;
        this.navMachine = navMachine;
    }
   
	
	
	public override void handle()
	{
        nav.playAudio(true);
        nav.ShowHideDescription(false,null);

    }
	




    public override void pressButtonText()
    {
        navMachine.currentState = new AudioOffTextOnState(nav, navMachine);
        navMachine.currentState.handle();
    }

    public override void pressButtonAudio()
    {
        pressButtonText();
    }
  

}
