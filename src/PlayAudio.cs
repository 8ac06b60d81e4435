/*
 * Forwards clicks on the sound button to the NavMachine on the object tagged NavigationView, and
 * reports play or pause touches to that object's AudioTextBehaviour. References are looked up
 * again on each enable and before use if missing, and SetBehaviourButton switches automatic
 * playback on the navigation view.
 */
using UnityEngine;

/// <summary>
/// Componente che viene collegata al bottone di UI Sound 
/// Si occupa di gestire l'audio dando la possibilità di metterlo in pausa
/// </summary>
public class PlayAudio : MonoBehaviour
{

    /// <summary>
    /// Codes accepted by SetBehaviourButton; any other value changes nothing.
    /// </summary>
    public const int EnableAudio = 0;
    public const int DisableAudio = 1;
    private NavigationView nav;
    private GameObject textButton;
    private AudioTextBehaviour audioTextManager;
    private bool firstActivationPOI = true;
    void OnEnable()
    {
        this.init();
    }


    void OnClick()
    {
        if (!nav)
        {
            this.init();
        }
        nav.GetComponent<NavMachine>().pressButtonAudio();


    }

    public void State()
    {
        if (!nav)
        {
            this.init();
        }

        // Uses the AudioSource of the navigation object: while it plays the touch reports PAUSE,
        // otherwise PLAY.
        if (nav.audio.isPlaying)
        {
            audioTextManager.AudioTextTouched(AudioTextBehaviour.TypeAudioText.PAUSE);
        }
        else
        {
            audioTextManager.AudioTextTouched(AudioTextBehaviour.TypeAudioText.PLAY);
        }

    }

    public void init()
    {
        nav = GameObject.FindGameObjectWithTag("NavigationView").GetComponent<NavigationView>();
        audioTextManager = nav.GetComponent<AudioTextBehaviour>();
    }

    public void SetBehaviourButton(int behaviour)
    {
        switch (behaviour)
        {
            case PlayAudio.EnableAudio:
                nav.setPlayAutomatic(true);
                break;

            case PlayAudio.DisableAudio:
                nav.setPlayAutomatic(false);
                break;
        }
    }


}
