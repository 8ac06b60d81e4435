using UnityEngine;


/// <summary>
/// Opens one game prefab at a time under ContainerGames while hiding the menu elements, and removes
/// it again in DisableGame.
/// </summary>
public class GameCaller : MonoBehaviour {
		
	private const int ASSOCIAZIONE_OGGETTI = 0;
	
	private const int ASSOCIAZIONE_TESSERE = 1;
	
	private const int QUINDICI = 2;

	/// <summary>
	/// Oggetti da disabilitare e abilitare
	/// </summary>
	public GameObject [] willDisableElement;
	
	/// <summary>
	/// Il padre dei giochi
	/// </summary>
	public GameObject gameRoot;
	
	/// <summary>
	/// Index of the current game
	/// </summary>
	private int _indexGame;
	
	/// <summary>
	/// Scene title
	/// </summary>
	private GameObject titleNavBar;
	
	/// <summary>
	/// Disables the enables elements.
	/// </summary>
	/// <param name="activate">If set to <c>true</c> activate.</param>
	private void DisableActivateElements(bool activate){
		
		for(int i = 0; i < willDisableElement.Length; ++i){
			
			willDisableElement[i].SetActive(activate);
		}
	}
	
	/// <summary>
	/// Attiva un gioco
	/// </summary>
	/// <param name="transfer">Transfer.</param>
	public void ActiveGame(SendMessageTransferObject transfer){
		
		//Index game dal tipo di gioco
		int indexGame = transfer.IndexGame;
		string gameName = transfer.GameName;
		
		//Disattivo gli elementi
		DisableActivateElements(false);
		
		//Setto attivo il gameRoot
		gameRoot.SetActive(true);
		
		//Setto il gioco corrente all'index
		_indexGame = indexGame;
		
		//Trovo il TitleNavBar
		titleNavBar = GameObject.FindGameObjectWithTag("TitleNavBar");	
		
		// FindGameObjectWithTag only finds active objects, so the title bar and ContainerGames
		// must be active at this point.
		switch(indexGame){
			
		//ASSOCIAZIONE OGGETTI
		case ASSOCIAZIONE_OGGETTI: 
			
			GameObject game_1_Original = Resources.Load("Games/Prefab/GameAssociazioneOggetti") as GameObject;
			// NGUITools.AddChild instantiates the prefab, so its name gets the "(Clone)" suffix
			// that DisableGame searches for.
			GameObject game_1 = NGUITools.AddChild(GameObject.FindGameObjectWithTag("ContainerGames"), game_1_Original);
			
			
			game_1.transform.localPosition = new Vector3(0, -29.6f, 0);
			
			
			//Setto il gameName
			game_1.SendMessage("SetGameName", gameName);
			
			//Setto il nav bar title
			titleNavBar.GetComponent<UILabel>().text = "Completa le associazioni";
			
			break;
		
			
		//ASSOCIAZIONE TESSERE
		case ASSOCIAZIONE_TESSERE: 
			
			GameObject game_2_Original = Resources.Load("Games/Prefab/GameAssociazioneTessere") as GameObject;
			GameObject game_2 = NGUITools.AddChild(GameObject.FindGameObjectWithTag("ContainerGames"), game_2_Original);
			
			//Setto il gameName
			game_2.SendMessage("SetGameName", gameName);
			
			break;
			
			
		case QUINDICI: 
			
			GameObject game_3_Original = Resources.Load("Games/Prefab/GameQuindici") as GameObject;
			GameObject game_3 = NGUITools.AddChild(GameObject.FindGameObjectWithTag("ContainerGames"), game_3_Original);
			
			game_3.transform.localScale = new Vector3(0.76f, 0.89f, 0.99f);
			
			game_3.transform.localPosition = new Vector3(0, -50.5f, 0);
			
			//Setto il nav bar title
			titleNavBar.GetComponent<UILabel>().text = "Completa il puzzle";
			
			break;	
			
			
		default:

			// An unknown index is already stored in _indexGame, so DisableGame destroys nothing
			// and only restores the menu.
			Debug.Log("ERRORE nessun gioco corrispondente a: "+ indexGame);
			
			DisableGame();
			
			break;
		}

	}
	
	
	/// <summary>
	/// Disattivazione del gioco attuale
	/// </summary>
	public void DisableGame(){
		
		
		// These cases must stay in step with the constants above and with the prefab names loaded
		// in ActiveGame.
		switch(_indexGame){
		case ASSOCIAZIONE_OGGETTI: Destroy(GameObject.Find("GameAssociazioneOggetti(Clone)"));
				break;
		case ASSOCIAZIONE_TESSERE: Destroy(GameObject.Find("GameAssociazioneTessere(Clone)"));
			break;
		case QUINDICI: Destroy(GameObject.Find("GameQuindici(Clone)"));
			break;
		
		}

		gameRoot.SetActive(false);
		
		DisableActivateElements(true);
	}
	
	
	
}
