using UnityEngine;
using System;
using System.Xml.XPath;

/// <summary>
/// Sliding fifteen-tile puzzle on a 4x4 grid: fifteen Tile-tagged pieces plus one empty slot, each
/// matched to a fixed local position 100 units apart.
/// </summary>
public class PuzzleRootScript2D : MonoBehaviour {

	
	/// <summary>
	/// The original texture in the scenario.
	/// </summary>
	public Texture2D texture;	
	
	/// <summary>
	/// The pixels array.
	/// </summary>
	private Color [] pixels;
	private GameObject tempGO;
	private GameObject[] TileGameObjects;
	private GameObject[] ShuffledTiles;
	private Vector3 position12 = new Vector3(-100,-200,0);
	private Vector3 position13 = new Vector3(0,-200,0);
	private Vector3 position14 = new Vector3(100,-200,0);
	private Vector3 positionSlot = new Vector3(200,-200,0);
	
	private Vector3 position8 = new Vector3(-100,-100,0);
	private Vector3 position9 = new Vector3(0,-100,0);
	private Vector3 position10 = new Vector3(100,-100,0);
	private Vector3 position11 = new Vector3(200,-100,0);
	
	private Vector3 position4 = new Vector3(-100,0,0);
	private Vector3 position5 = new Vector3(0,0,0);
	private Vector3 position6 = new Vector3(100,0,0);
	private Vector3 position7 = new Vector3(200,0,0);
	
	private Vector3 position0 = new Vector3(-100,100,0);
	private Vector3 position1 = new Vector3(0,100,0);
	private Vector3 position2 = new Vector3(100,100,0);
	private Vector3 position3 = new Vector3(200,100,0);
	
	/// <summary>
	/// Filled by GetPositionArray, with index = row*4 + column from the top-left; index 15 is the
	/// empty slot.
	/// </summary>
	private Vector3[] positionArray = new Vector3[16];
	
	/// <summary>
	/// Returns the same shared array on every call, refilled each time, so edits a caller makes to
	/// it do not last.
	/// </summary>
	public Vector3[] GetPositionArray()
	{
		positionArray[0] = position0;
		positionArray[1] = position1;
		positionArray[2] = position2;
		positionArray[3] = position3;
		
		positionArray[4] = position4;
		positionArray[5] = position5;
		positionArray[6] = position6;
		positionArray[7] = position7;
		
		positionArray[8] = position8;
		positionArray[9] = position9;
		positionArray[10] = position10;
		positionArray[11] = position11;
		
		positionArray[12] = position12;
		positionArray[13] = position13;
		positionArray[14] = position14;
		positionArray[15] = positionSlot;
		
		return positionArray;
		
	}

	
	public string gameName;
	
	public GameObject slot;
	private GameObject original;
	private GameObject finalMessage;
	public int margine = 0;
	
	private GameObject movesLabel;
	private GameObject timeLabel;
	
	private float minute;
	private float second;
	private float time;
	private bool startTimer;
	private bool originalPressed = false;
	private bool isShowed = true;
	private bool firstTime = true;

	/// <summary>
	/// Order matters: tiles are renamed before CutImageInCubes, which finds them by those names.
	/// </summary>
	private void Start () {
	

		texture = randomTexture();	

		//Carico le label
		movesLabel = GameObject.Find("MovesLabel");
		timeLabel = GameObject.Find("TimeLabel");
		
		movesLabel.GetComponent<UILabel>().text = "0";
		timeLabel.GetComponent<UILabel>().text = "0";
		
		//inizializzo l'originale e lo setto alpha a 0;
		original = GameObject.Find("OriginalImage");
		// The reference image starts faded out, matching originalPressed being false.
		original.GetComponent<TweenAlpha>().PlayReverse();
		
		//inizializzo il label del completamento del puzzle e lo disattivo (parte quando viene fatto il puzzle)
		
		finalMessage = GameObject.Find("FinalMessage");
		finalMessage.SetActive(false);
		
		//Carico la texture che poi andrò a splittare

		
		original.GetComponent<UITexture>().mainTexture = texture;
		
		// The index in the order FindGameObjectsWithTag returns becomes each tile's name, number
		// label (index + 1) and solved position; at least 15 tiles are expected.
		TileGameObjects = GameObject.FindGameObjectsWithTag("Tile");
		
		for(int i = 0; i < TileGameObjects.Length; i++)
		{
			TileGameObjects[i].name = i.ToString();	
			TileGameObjects[i].transform.GetChild(0).GetComponent<UILabel> ().text = (i+1).ToString();
		}
	

		CutImageInCubes();
		MergeCubes ();
	}
		

		

		
		
	/// <summary>
	/// Imposta il tempo di start
	/// </summary>
	private void StartTime(){
		
		startTimer = true;
		
	}
	
	
	
	private void Update () {
		
		//Update del tempo
		if(startTimer){
			
			// Example: time = 75.4 gives minute 1 and second 15, shown as "01:15".
			time += Time.deltaTime;
			
			minute = Mathf.Floor(time/60);
			second = Mathf.Floor(time%60);
			
			string formatMinute;
			string formatSecond;
			
			if(minute < 10)
				formatMinute = "0" + minute.ToString();
			else
				formatMinute = minute.ToString();
			
			
			if(second < 10)
				formatSecond = "0" + Mathf.RoundToInt(second).ToString();
			else
				formatSecond = second.ToString();
			
			timeLabel.GetComponent<UILabel>().text = formatMinute + ":" + formatSecond;
			
			
		}
		
		//Check victory
		Victory();
	}
	
	/// <summary>
	/// Puts every tile back in its solved position through its spring, and moves the slot straight
	/// to the bottom-right cell.
	/// </summary>
	public void MergeCubes() {
		
		
		
		
		TileGameObjects[0].GetComponent<SpringPosition>().target = position0;
		TileGameObjects[1].GetComponent<SpringPosition>().target = position1;
		TileGameObjects[2].GetComponent<SpringPosition>().target = position2;
		TileGameObjects[3].GetComponent<SpringPosition>().target = position3;
		
		TileGameObjects[4].GetComponent<SpringPosition>().target = position4;
		TileGameObjects[5].GetComponent<SpringPosition>().target = position5;
		TileGameObjects[6].GetComponent<SpringPosition>().target = position6;
		TileGameObjects[7].GetComponent<SpringPosition>().target = position7;
		
		TileGameObjects[8].GetComponent<SpringPosition>().target = position8;
		TileGameObjects[9].GetComponent<SpringPosition>().target = position9;
		TileGameObjects[10].GetComponent<SpringPosition>().target = position10;
		TileGameObjects[11].GetComponent<SpringPosition>().target = position11;
		
		TileGameObjects[12].GetComponent<SpringPosition>().target = position12;
		TileGameObjects[13].GetComponent<SpringPosition>().target = position13;
		TileGameObjects[14].GetComponent<SpringPosition>().target = position14;

		slot.transform.localPosition = new Vector3(200, -200, 0);
		
		for(int i=0;i<TileGameObjects.Length; ++i) {
			TileGameObjects[i].GetComponent<SpringPosition>().enabled = true;
		}

		
		
	}
	
	
	/// <summary>
	/// Cuts the texture into a 4x4 grid and gives the first 15 blocks to tiles "0" to "14"; the
	/// bottom-right block gets no tile. GetPixels needs a readable texture.
	/// </summary>
	private void CutImageInCubes () {
		

		
		
		int rows = 4;
		int clmns = 4;
		
		int textureHeight = texture.height;
		int textureWidth = texture.width;
		
		// Integer division happens before the conversion, so a 403-pixel side gives 100-pixel
		// blocks and its last three pixels are left out.
		float blockHeight = textureHeight / rows;
		float blockLength = textureWidth / clmns;
		
		int count = 0;
		
		// Pixel rows count up from the bottom, so starting one block below the top makes block 0
		// the top-left one, matching position0. With a 400x400 texture, block 0 is read at (0,
		// 300).
		float x = textureHeight - blockHeight;
		
		while (x >= 0) {
			
			float z = 0;
			
			while (z + blockLength <= textureWidth) {
				
				if(count < 15){
					
					GameObject go = GameObject.Find(count.ToString());
					
					Color[] pixels = texture.GetPixels(Mathf.FloorToInt(z) , Mathf.FloorToInt(x) , (int) blockLength, (int) blockHeight);
					
					Texture2D pieceTexture = new Texture2D((int)blockLength,(int)blockHeight);
					
					pieceTexture.SetPixels(pixels);
					
					pieceTexture.Apply();
					
					go.GetComponent<UITexture>().mainTexture = pieceTexture;
					
					
					
					count++;
				}
				
				
				z += blockLength;
			}
			
			x -= blockHeight;
		}
	}
	
	//Cerca l'immagine che c'è nel path e va a caricarla 
	private void SearchImageToSplit(){

		
		string currentPath = "games_attributes.xml";
		XPathDocument doc = new XPathDocument(currentPath);
		XPathNavigator nav = doc.CreateNavigator();
		
		// Compile a standard XPath expression
		XPathExpression expr = nav.Compile("/livingheritage/gameobjects//gameobject[@type='puzzle']");
		
		XPathNodeIterator iterator = nav.Select(expr);
		
		while(iterator.MoveNext())
		{
			if((iterator.Current.GetAttribute("name",string.Empty)).Equals(gameName)){
				
				string imagePath = iterator.Current.GetAttribute("image",string.Empty);
				
				texture = Resources.Load(imagePath) as Texture2D;
			}	
		}
		
		original.renderer.material.mainTexture = texture;
		
		
		
		
	}
	
	/// <summary>
	/// Reassigns the tiles' current positions among themselves; the slot is not included.
	/// </summary>
	public void ShuffleBlocks(){
		
		// Same array as TileGameObjects, not a copy.
		ShuffledTiles = TileGameObjects;
		
		
		
		// Sized for exactly 15 tiles; more tiles would run past its end.
		Vector3[] originalPosition = new Vector3[15];		
		
		movesLabel.GetComponent<UILabel>().text = "0";
		
		for(int k = 0; k < ShuffledTiles.Length; k ++ )
			originalPosition[k]  = ShuffledTiles[k].transform.localPosition;
		
		// Fisher-Yates: each step swaps with a random index from t up to the end, since the int
		// Range excludes its maximum. The slot stays, so an odd number of swaps would leave the
		// puzzle unsolvable: one more swap makes it even.
		bool odd = false;
		for (int t = 0; t < originalPosition.Length; t ++ )
		{
			Vector3 tmp = originalPosition[t];
			int r = UnityEngine.Random.Range(t, originalPosition.Length);
			originalPosition[t] = originalPosition[r];
			originalPosition[r] = tmp;
			odd ^= r != t;
		}
		if (odd)
		{
			Vector3 tmp = originalPosition[0];
			originalPosition[0] = originalPosition[1];
			originalPosition[1] = tmp;
		}
		
		// Every draw is handed to the tiles, also one that moves every tile.
		for(int k = 0; k < ShuffledTiles.Length; k ++ ){

			ShuffledTiles[k].GetComponent<SpringPosition>().target = originalPosition[k];
			ShuffledTiles[k].GetComponent<SpringPosition>().enabled = true;
		}
		
		// Shuffling restarts the clock at 00:00 and leaves it stopped.
		ResetTime();
		
		
		
		
	}
	
	/// <summary>
	/// Shows and the hides the original image
	/// </summary>
	public void ShowHideOriginal(){
		
		if(originalPressed){
			original.GetComponent<TweenAlpha>().PlayReverse();
			originalPressed = false;
		}
		else{
			original.GetComponent<TweenAlpha>().Play();
			originalPressed = true;
		}
	}
	
	public void ShowHideNumbers()
	{
		GameObject [] buttons = GameObject.FindGameObjectsWithTag("Number");
		
		// Numbers start visible, so the first call fades them out.
		if(isShowed)
		{	
			for(int k = 0; k < buttons.Length;k++)
				buttons[k].GetComponent<TweenAlpha>().PlayReverse();
			
			isShowed = false;
		}
		else
		{
			for(int k = 0; k < buttons.Length;k++)
				buttons[k].GetComponent<TweenAlpha>().Play();
			
			isShowed = true;
		}
	}
	
	/// <summary>
	/// Until this is called, the solved starting layout does not count as a win.
	/// </summary>
	public void PieceMoveFirstTime()
	{
		firstTime = false;
	}
	
	/// <summary>
	/// Checks the Victory, if the piece are all in correct position it will display a messagge
	/// </summary>
	public void Victory(){
		
		//Hai vinto?
		bool _didWin = false;
		
		
		// Runs every frame from Update and looks each tile up by the name given in Start, so
		// renaming tiles changes what is checked.
		Vector3 position0P = GameObject.Find("0").transform.localPosition;
		Vector3 position1P = GameObject.Find("1").transform.localPosition;
		Vector3 position2P = GameObject.Find("2").transform.localPosition;
		Vector3 position3P = GameObject.Find("3").transform.localPosition;
		
		Vector3 position4P = GameObject.Find("4").transform.localPosition;
		Vector3 position5P = GameObject.Find("5").transform.localPosition;
		Vector3 position6P = GameObject.Find("6").transform.localPosition;
		Vector3 position7P = GameObject.Find("7").transform.localPosition;
		
		Vector3 position8P = GameObject.Find("8").transform.localPosition;
		Vector3 position9P = GameObject.Find("9").transform.localPosition;
		Vector3 position10P = GameObject.Find("10").transform.localPosition;
		Vector3 position11P = GameObject.Find("11").transform.localPosition;
		
		Vector3 position12P = GameObject.Find("12").transform.localPosition;
		Vector3 position13P = GameObject.Find("13").transform.localPosition;
		Vector3 position14P = GameObject.Find("14").transform.localPosition;
		Vector3 positionSlotP = GameObject.Find("Slot").transform.localPosition;
		
		
		// Every tile and the slot must be within 3 units of its solved position.
		if(interval(position0P, position0) 
		   && interval(position1P, position1) 
		   && interval(position2P, position2) 
		   && interval(position3P, position3) 
		   && interval(position4P, position4) 
		   && interval(position5P, position5) 
		   && interval(position6P, position6) 
		   && interval(position7P, position7) 
		   && interval(position8P, position8) 
		   && interval(position9P, position9) 
		   && interval(position10P, position10) 
		   && interval(position11P, position11) 
		   && interval(position12P, position12) 
		   && interval(position13P, position13) 
		   && interval(position14P, position14) 
		   && interval(positionSlotP, positionSlot)){
			
			_didWin = true;
		}
		
		
		
		
		//Hai vinto
		if(_didWin){
			// A win also stops the timer; any unsolved layout hides the message again on the next
			// frame.
			if(!firstTime) {
				finalMessage.SetActive(true);
			
				startTimer = false;
			}
		}
		else
			finalMessage.SetActive(false);
		
	}
	
	/// <summary>
	/// Interval calculator for condition statement,
	/// if the distance is between 0 and 3, it return a true
	/// </summary>
	/// <returns><c>true</c>, if interval was ised, <c>false</c> otherwise.</returns>
	/// <param name="primo">Primo.</param>
	/// <param name="secondo">Secondo.</param>
	private bool interval( Vector3 primo, Vector3 secondo){
		
		
		// A distance is never negative, so only the upper bound of 3 matters.
		float distance =  Vector3.Distance(primo,secondo);
	

		float x = primo.x;
		float y = primo.y;


		if(distance >= 0 &&  distance < 3)
			return true;
		
		
		return false;
	}
	
	/// <summary>
	/// It used to get a random texture in relative folder 
	/// </summary>
	/// <returns>A random texture.</returns>
	private Texture2D randomTexture(){
		
		
		// An empty folder leaves no index to pick and the lookup throws; an asset that is not a
		// Texture2D yields null.
		UnityEngine.Object [] temp = Resources.LoadAll("Games/Textures/Quindici");
		
		Texture2D random = temp[UnityEngine.Random.Range(0, temp.Length)] as Texture2D;
		
		return random;
	}
	
	
	/// <summary>
	/// Reset the time in case of shuffle
	/// </summary>
	private void ResetTime(){
		
		startTimer = false;
		
		time = 0;
		
		timeLabel.GetComponent<UILabel>().text = "00:00";
	}
	
}
