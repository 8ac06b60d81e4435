/*
 * Base for the narration states: each holds the NavigationView and NavMachine it acts on, and
 * defines handle and the two button transitions. The shared swipe handling stops audio, hides the
 * description and any overlay, and leaves currentState unchanged.
 */
using UnityEngine;

public abstract class NavMachineState
{

	public NavMachine navMachine{ set; get;}
    public NavigationView nav { set; get; }


    public abstract void handle();

  

    public void swipeRight()
    {
        nav.playAudio(false);
        nav.ShowHideDescription(false,null);
        if (nav.overlay != null)
            nav.overlay.Hidden();

    }
    public void swipeLeft()
    {
        nav.playAudio(false);

        // swipeLeft hands ShowHideDescription a delegate that calls handle on the NavMachine of
        // the NavigationView's object, so that object must carry a NavMachine.
        MonoBehaviour eventReceiver = nav.GetComponent<NavMachine>();
        string functionName = "handle";
        EventDelegate stopPlugin = new EventDelegate(eventReceiver, functionName);

        nav.ShowHideDescription(false,stopPlugin);

        if (nav.overlay != null)
            nav.overlay.Hidden();

    }

    public abstract void pressButtonText();

    public abstract void pressButtonAudio();
    

    private delegate void LastAction();
}
