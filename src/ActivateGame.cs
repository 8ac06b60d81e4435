using UnityEngine;


/// <summary>
/// This is a helper class to send a message in the Scene
/// </summary>
public class SendMessageTransferObject{
	
	
	//Il numero del gioco
	private int indexGame;
	//Il nome del gioco
	private string gameName;
	
	
	public SendMessageTransferObject(int indexGame, string gameName){
		this.indexGame = indexGame;
		this.gameName = gameName;
	}
	
	public int IndexGame{
		
		get{ return indexGame; }
		set{ indexGame = value; }
	}
	
	public string GameName{
		
		get{ return gameName; }
		set{ gameName = value; }
	}
}

/// <summary>
/// Menu button that asks the GameCaller-tagged object to open game indexGame with gameName.
/// </summary>
public class ActivateGame : MonoBehaviour {
	
	/// <summary>
	/// Use it to select the type Of the Game Type
	/// </summary>
	public int indexGame;
	
	/// <summary>
	/// Use it to select the name of game
	/// </summary>
	public string gameName;
	
	
	private GameObject gameCaller;
	
	private SendMessageTransferObject transfer;

	private void Start(){
				
		//GameCaller Initialization
		gameCaller = GameObject.FindGameObjectWithTag("GameCaller");
		
		// Built once from the inspector values; later changes to indexGame or gameName are not
		// sent.
		transfer = new SendMessageTransferObject(indexGame, gameName);
	
	}
	
	/// <summary>
	/// NGUI click event; the same transfer object is sent on every click.
	/// </summary>
	private void OnClick(){
		
		gameCaller.SendMessage("ActiveGame", transfer);

	}
}
