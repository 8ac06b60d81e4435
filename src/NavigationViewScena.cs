/*
 * Specializes the navigation stack for a loaded scene: popping at the root view loads level 0 and
 * unloads the asset bundle instead of emptying the stack. Its init, Pop and background-sound
 * methods hide the base ones with new, so they run only through a NavigationViewScena reference.
 */
using UnityEngine;

 public class NavigationViewScena : NavigationView
{

    /// <summary>
    /// Root audio source for this class, filled in Start from the object tagged UIRoot.
    /// </summary>
    private AudioSource audioSourceRoot;
     void Start()
    {
         this.init();
         GameObject navRoot = GameObject.FindGameObjectWithTag("UIRoot");
         if (navRoot)
         {
             audioSourceRoot = navRoot.GetComponent<AudioSource>();
             Debug.Log(audioSourceRoot);
         }

    }

    /// <summary>
    /// metodo di inizializzazione chiamato esternamente	
    /// </summary>
    public new void init()
    {
        // A set playTweenNav means components are already resolved, so repeat calls do nothing.
        if (!playTweenNav)
        {
            this.playTweenNav = GetComponent<UIPlayTween>();
            this.audioSource = GetComponent<AudioSource>();

            GameObject header = this.transform.GetChild(0).gameObject;
            this.tweenHeader = header.GetComponent<UIPlayTween>();

            this.descriptionTweenPosition = description.GetComponent<TweenPosition>();
            this.descriptionUIWidget = description.GetComponent<UIWidget>();
            this.descriptionLabel = description.GetComponent<UILabel>();

            refreshHeightTweenDescription();
        }
    }

   
    /// <summary>
    /// metodo che gestisce il pop da una scena
    /// </summary>
    public new void Pop()
    {
        // With only the root view left, popping leaves the scene; Unload(false) keeps assets
        // already loaded, and this branch skips the countdown check.
        if (list.Count == 1)
        {
            Debug.Log("RICARICO LA SCENA INIZIALE");
			Application.LoadLevel(0);
			ObjectManager.Get().assetBundle.Unload(false);
        }
        else if (Time.time - lastTimeOperation > countdown	 && !blockPop)
        {
            // Stamping the time makes another Pop within countdown seconds (0.2 by default) do
            // nothing.
            lastTimeOperation = Time.time;
            refreshHeightTweenDescription();

            if (list.Count > 1)
            {
                GameObject objTmp = Top();
                objTmp.SetActive(false);
                objTmp = null;
                list.RemoveAt(list.Count - 1);
                objTmp = Top();
                objTmp.SetActive(true);
                activationNavBar();
            }
        }
    }

    public new void playSoundBackground()
    {
        this.audioSourceRoot.Play();
    }
    public new void stopSoundBackground()
    {
        this.audioSourceRoot.Stop();
    }

    public void pauseSoundBackground()
    {
        audioSourceRoot.Pause();
    }
}
