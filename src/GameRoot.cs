/*
 * Switches between a caller object and one of three games. StartGame hides the caller and shows
 * the header and the chosen game; EndGame hides them again and brings the caller back.
 */
using UnityEngine;

public class GameRoot : MonoBehaviour {
	
	
	public const int ASSOCIAZIONI_OGGETTI = 0;
	public const int ASSOCIAZIONI_TESSERE = 1;
	public const int QUINDICI = 2;
	
	private GameObject associazioneOggetti; 
	
	private GameObject associazioneTessere;
	
	private GameObject quindici;
	
	private GameObject caller;
	
	private GameObject header;

	/// <summary>
	/// These lookups run on every enable, and GameObject.Find returns only active objects, so the
	/// three games and the header must be active at that moment.
	/// </summary>
	private void OnEnable(){
		
		associazioneOggetti = GameObject.Find("GameAssociazioneOggetti");
		associazioneTessere = GameObject.Find("GameAssociazioneTessere");
		quindici = GameObject.Find("GameQuindici");
		
		header = GameObject.Find("Header");
	}
	
	/// <summary>
	/// Inizia un Gioco
	/// </summary>
	/// <param name="type">Type.</param>
	public void StartGame(int type, GameObject call){
		
		switch (type) {
		case ASSOCIAZIONI_OGGETTI: 
			caller = call;			
			caller.SetActive(false);
			//Enable header
			header.SetActive(true);	
			
			associazioneOggetti.SetActive(true); 
			break;
			
		case ASSOCIAZIONI_TESSERE: 
			caller = call;
			caller.SetActive(false);
			
			//Enable header
			header.SetActive(true);	
			
			associazioneTessere.SetActive(true);
			break;
			
		case QUINDICI:
			caller = call;
			caller.SetActive(false);
			
			//Enable header
			header.SetActive(true);	
			
			quindici.SetActive(true);
			break;
		default:
			Debug.Log("Gioco non trovato");
			break;
		}
		
	}
	
	
	public void EndGame(GameObject game){
		
		// Only StartGame with type 0, 1 or 2 sets caller, so an EndGame before that does nothing.
		if(caller != null){

			game.SetActive(false);			
			header.SetActive(false);
			caller.SetActive(true);			
			GameObject.FindGameObjectWithTag("MainCamera").SetActive(true);
		}
		
			
	}
	
	

}
