/*
 * Gives the same audio-on, text-off output as AudioOnTextOffState, but the audio-off states lead
 * here. Its audio button stops playback by moving to AudioOffTextOffState, and its text button
 * goes to AudioOffTextOnState.
 */
using UnityEngine;

public class AudioOnTextOffState2 : NavMachineState
{

    public AudioOnTextOffState2(NavigationView nav, NavMachine navMachine)
    {
        Debug.Log(nav);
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
        navMachine.currentState=new AudioOffTextOffState(nav, navMachine);
        navMachine.currentState.handle();
    }


}
