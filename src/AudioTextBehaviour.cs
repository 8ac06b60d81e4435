/*
 * Runs a small state machine that decides whether the NavigationView plays audio and shows the
 * description. Callers pass event codes to AudioTextTouched, which stores them as flags and then
 * picks a transition from those flags and the current state. The state itself is kept only as the
 * pair previousAudioState/previousTextState. Swipes suspend and restore the output, and
 * InitStateMacchine puts the pair into the audio state.
 */
using UnityEngine;

public class AudioTextBehaviour : MonoBehaviour {



	/// <summary>
	/// Event codes accepted by AudioTextTouched; the first three also serve as state codes for
	/// GetState and SetState.
	/// </summary>
	public const int AudioActivated = 0;
	public const int TextActivated = 1;
	public const int AudioDisabled = 2;
	public const int TextDisabled = 3;
	public const int SwipeRight = 4;
	public const int SwipeLeft = 5;
	public const int Init = 6;

	public static class TypeAudioText {
		public const int PLAY = AudioActivated;
		public const int SHOW_DESCRIPTION = TextActivated;
		public const int PAUSE = AudioDisabled;
		public const int HIDE_DESCRIPTION = TextDisabled;
	}

	public GameObject textButton;
	public GameObject audioButton;
	private NavigationView nav;
	
    private bool isTextActivated;
	private bool isAudioActivated;
	private bool isStartMacchine;
	private bool isSwipedLeft;
	private bool isSwipedRight;

	/// <summary>
	/// These two encode the state: true/false is AudioActivated, false/true TextActivated,
	/// false/false AudioDisabled; both true matches none, and GetState returns -1.
	/// </summary>
	private bool previousAudioState;
	private bool previousTextState;
	/// <summary>
	/// The state left when text is switched off, so that a later left swipe can return to it; -1
	/// means nothing is saved.
	/// </summary>
	private int savedState = -1;

	// Use this for initialization
	void OnEnable () {
		nav = GameObject.FindGameObjectWithTag("NavigationView").GetComponent<NavigationView>();
	}



	/// <summary>
	/// Init resets the state; every other code, swipes included, is stored as a flag and then
	/// evaluated, and unknown codes set no flag but still run the evaluation.
	/// </summary>
	public void AudioTextTouched(int evt){
		if (evt == Init) {
			InitStateMacchine();
		}
			else if(evt == SwipeLeft || evt==SwipeRight){
			if(evt==SwipeLeft){
				SetMacchineState (evt);
				ExecuteStateMacchine();
			}
			else if(evt==SwipeRight){
				
				SetMacchineState (evt);
				ExecuteStateMacchine();
			}
		
		
		} 

		
		else {

			
			SetMacchineState (evt);
			ExecuteStateMacchine();

		}
		
	}


	private void InitStateMacchine(){
		SetState (AudioActivated);
		GameObject.FindGameObjectWithTag("NavigationView").GetComponent<NavigationView>().playAudio(previousAudioState);

		GameObject.FindGameObjectWithTag("NavigationView").GetComponent<NavigationView>().ShowHideDescription(previousTextState,null);



	}



	private void SetMacchineState(int evt){
		switch (evt) {
		case AudioActivated: isAudioActivated = true; break;
		case TextActivated:  isTextActivated = true; break;
		case AudioDisabled:  isAudioActivated = false; break;
		case TextDisabled:  isTextActivated = false; break;
		case SwipeLeft : isSwipedLeft = true; break;
		case SwipeRight : isSwipedRight = true; break;
				default: break;
		}
	}

	private void ExecuteStateMacchine(){


		// Swipe flags take priority and are cleared once handled; a right swipe silences the view
		// but keeps the stored state, so a later left swipe can replay it.
		if (isSwipedLeft) {
						if (savedState != -1) {
								SetState (savedState);
						}
						nav.playAudio (previousAudioState);
						nav.ShowHideDescription (previousTextState,null);
						isSwipedLeft = false;
						savedState = -1;

				} else if (isSwipedRight) {
						nav.playAudio (false);
						nav.ShowHideDescription (false,null);
						isSwipedRight = false;
				}

		else if (!isAudioActivated && GetState() == AudioActivated) {
			SetState(TextActivated);
			SetItem();

			} 
		else if (isTextActivated && GetState() == AudioActivated) {
			SetState(TextActivated);
			SetItem();



		}

		else if( GetState() == TextActivated){
			if (isAudioActivated){
				SetState(AudioActivated);
				SetItem();
			}
			else if (!isTextActivated){
				// Example: in TextActivated with both flags false, the state drops to
				// AudioDisabled and TextActivated is kept for the next left swipe.
				savedState = GetState();
				SetState(AudioDisabled);
				SetItem();
			}
		} 


		else if (isAudioActivated && GetState() == AudioDisabled) {
			SetState(AudioActivated);
			SetItem();

		} 
		else if (isTextActivated && GetState() == AudioDisabled) {
			SetState(TextActivated);
			SetItem();
			
			
			
		}
		
		
	}

	private int GetState(){
		if (previousAudioState && !previousTextState)
						return AudioActivated;
		else if (!previousAudioState && previousTextState)
						return TextActivated;
		else if (!previousAudioState && !previousTextState)
						return AudioDisabled;

		return -1;
			

	}

	private void SetState(int state){
		
	
		if (state == AudioActivated) {
			   previousAudioState = true;
			   previousTextState = false;
		}
		else if (state == TextActivated) {
			previousAudioState = false;
			previousTextState = true;
		}
		else if (state == AudioDisabled) {
			previousAudioState = false;
			previousTextState = false;
		}
		else{
			Debug.Log ("ERRORE");
		}
		

	}

	private void SetItem(){

		nav.playAudio(previousAudioState);
		nav.ShowHideDescription(previousTextState,null);
	
	} 
}
