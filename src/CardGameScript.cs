/*
 * Builds and runs one card association game. SetGameName finds the matching game in the XML text
 * resource "test" and fills lists of start and end entries. It then shuffles those entries in
 * pairs and spawns a draggable card and a target card for each shown pair. Target cards carry
 * CardScript, which reports a matched index back to VerifyVictory. VerifyVictory shows either the
 * piece's description or the victory text through the ASBehavior on this object. OnEnable must run
 * before SetGameName, because the atlas, background and victory-panel references it caches are
 * used while the cards are built.
 */
using UnityEngine;
using System.Linq;
using System.Xml.Linq;
using System;
using System.Collections.Generic;

public class CardGameScript : MonoBehaviour {
	private List<GamePiece> pieceStart = new List<GamePiece>();
	private List<GamePiece> pieceTarget = new List<GamePiece>();
	private string gameName;
	public string CardType;
	private Texture2D gameBackground;
	private GameObject gameBackgroundObject;
	private List<ASObjectStart> startObjectList = new List<ASObjectStart>();
	private List<ASObjectEnd> endObjectList = new List<ASObjectEnd>();
	/// <summary>
	/// Upper bound on how many pairs are shown. When there are fewer start entries than this, all
	/// of them are used.
	/// </summary>
	public int GAME_PIECE_LIMIT;
    private GameObject gameVictoryPanelObject;
    private ASObjectVictory victoryObject;
    private string[] messages;

	/// <summary>
	/// Filled from the optional background element. Its fields stay unset when the XML has none,
	/// and that is what the null checks in ConfigurePiece test.
	/// </summary>
	private ASObjectBackground backgroundObject = new ASObjectBackground();

	// Use this for initialization
	private void OnEnable(){
		// The scene needs objects tagged TargetTexture, GameVictoryPanel, Drag and Hold for
		// ConfigurePiece to place the background, the panel and the cards.
		gameBackgroundObject = GameObject.FindGameObjectWithTag ("TargetTexture");
		atlas = Resources.Load ("Games/Atlas/CardAtlas") as GameObject;
        gameVictoryPanelObject = GameObject.FindGameObjectWithTag("GameVictoryPanel");
        atlasComponent = atlas.GetComponent<UIAtlas>();
           

    }

    public void SetGameName(string name)
    {
		// Order matters here. The name must be set before ElementsFromXml selects the game by it,
		// and the lists must be filled before ConfigurePiece shuffles them.
		gameName = name;
		ElementsFromXml ();
		ConfigurePiece ();
    }

	// Use this for initialization
	void Start () { 
	} 

	ASObjectStart[] randomizedPiecesStart;
	ASObjectEnd[] randomizedPiecesTarget;
	GameObject atlas;
	UIAtlas atlasComponent;
	private void ConfigurePiece(){ 
		randomizedPiecesStart = startObjectList.ToArray();
		randomizedPiecesTarget = endObjectList.ToArray();
		
		// A Fisher-Yates shuffle that applies the same swap to both arrays, so start i stays
		// paired with target i. For example, with three entries and r = 2 at i = 0, both arrays
		// swap slots 0 and 2. A target is read for every start index, so the XML needs at least as
		// many end entries as start entries.
		for(int i=0;i<randomizedPiecesStart.Length;i++)
		{
			ASObjectStart o = randomizedPiecesStart[i];
			ASObjectEnd o2 = randomizedPiecesTarget[i];
			
			int r=UnityEngine.Random.Range(i,randomizedPiecesStart.Length);
			randomizedPiecesStart[i]	= randomizedPiecesStart[r];
			randomizedPiecesStart[r] 	= o;
			
			randomizedPiecesTarget[i]   = randomizedPiecesTarget[r];
			randomizedPiecesTarget[r] 	= o2;
			
		}
		
		// Takes the smaller of the entry count and GAME_PIECE_LIMIT. For example, 8 starts with a
		// limit of 5 gives 5 pairs, taken from the front of the shuffled arrays, so the pairs
		// shown differ between runs.
		int limit = 0;
		if (startObjectList.Count < GAME_PIECE_LIMIT) {
			limit = startObjectList.Count;
		} else {
			limit = GAME_PIECE_LIMIT;
		}
		messages = new string[limit];
		// One flag per shown pair, each false until CardScript reports that pair as matched.
		victory = new bool[limit];
		for (int j = 0; j < limit; j++) {
			victory [j] = false;
		}
		for (int i=0;i<limit;i++) { 
			ASObjectStart start = randomizedPiecesStart[i];
			ASObjectEnd end = randomizedPiecesTarget[i];
			
			GameObject card_prefab = (GameObject)Resources.Load ("Games/Prefab/CardPrefab");

            GameObject drag_card = NGUITools.AddChild(GameObject.FindGameObjectWithTag("Drag"), card_prefab);
    
			drag_card.GetComponent<UISprite>().atlas = atlasComponent;
			drag_card.GetComponent<UISprite>().spriteName=start.Image;
            // Both cards of a pair are named with the same index. CardScript compares these names
            // to detect a match and parses the name back into the index passed to VerifyVictory.
            drag_card.name = i.ToString();
            drag_card.GetComponent<UISprite>().depth=2;

			messages[i] = start.Description;

			GameObject hold_card = NGUITools.AddChild(GameObject.FindGameObjectWithTag("Hold"), card_prefab);
			hold_card.name = i.ToString();
			// The target card gets the trigger collider and CardScript and loses its drag
			// component, so only the start card of a pair can be dragged.
			hold_card.AddComponent("CardScript");
            hold_card.GetComponent<BoxCollider>().isTrigger = true;

            Destroy(hold_card.GetComponent<UIDragDropItem>());

            hold_card.GetComponent<UISprite>().atlas = atlasComponent;
            hold_card.GetComponent<UISprite>().spriteName = end.Image;
            
            hold_card.transform.localPosition = new Vector3(end.PositionX, end.PositionY, 0);
         
            
	    GameObject.FindGameObjectWithTag ("Drag").GetComponent<UIGrid>().Reposition ();
            GameObject.FindGameObjectWithTag("Hold").GetComponent<UIGrid>().Reposition();
        } 

		if (backgroundObject.Image != null) {
			// The texture is loaded by name from Games/Textures/Associazioni and sized to the
			// background's w and h truncated to whole pixels, so 512.7 becomes 512.
			gameBackground = (Texture2D)Resources.Load ("Games/Textures/Associazioni/" + backgroundObject.Image);
			gameBackgroundObject.GetComponent<UITexture>().mainTexture = gameBackground;
			gameBackgroundObject.GetComponent<UITexture>().SetDimensions((int)backgroundObject.Width, (int)backgroundObject.Height);
		} 

		if (backgroundObject.ColorR != null && backgroundObject.ColorG != null && backgroundObject.ColorB != null) {
			Debug.Log("COLORIIIII: "+backgroundObject.ColorR + backgroundObject.ColorG + backgroundObject.ColorB);
			// The colour components arrive as strings and are scaled to the 0 to 1 range. For
			// example, "255" gives 1 and "51" gives 0.2.
			gameBackgroundObject.GetComponent<UITexture>().color = new Color(Convert.ToInt32(backgroundObject.ColorR) / 255f,Convert.ToInt32(backgroundObject.ColorG) / 255f,
			                                                                  Convert.ToInt32(backgroundObject.ColorB) / 255f);
		} 

		float xPos = 190f;
		float yPos = 90f; 

		// The background is always moved to this same local offset, whatever the XML says.
		gameBackgroundObject.transform.localPosition = new Vector3 (xPos, yPos,0f);

        if(victoryObject != null)
        {
            // The victory panel is placed and sized only when the XML had a victory element.
            gameVictoryPanelObject.transform.localPosition = new Vector3(victoryObject.X, victoryObject.Y, 0f);
			gameVictoryPanelObject.GetComponent<UISprite>().SetDimensions(victoryObject.Width,victoryObject.Height);
        }
	}

    private bool[] victory;
    /// <summary>
    /// item is a pair index from 0 to the shown count minus one. The loop leaves victoryAfter true
    /// only if every flag is set and stops at the first false one; flags [true, false, true] stop
    /// at index 1. Otherwise the matched piece's description is shown, which is null if its start
    /// entry had none.
    /// </summary>
    public void VerifyVictory(int item)
    {
		victory [item] = true;
		bool victoryAfter = false;
		for (int i = 0; i < victory.Length; i++) {
			if (victory [i]) {
				victoryAfter = true;
			} else {
				victoryAfter = false;
				break;
			}
		}

		if (victoryAfter) {
			this.gameObject.GetComponent<ASBehavior> ().Victory ("Vittoria!");
		} else {
			this.gameObject.GetComponent<ASBehavior> ().Victory (messages[item]);
		}
    }

    private void ElementsFromXml()
    { 

		// Parses the whole text resource and walks every game element under games. When several
		// share the name, the last one wins, because the loop does not stop at a match.
		TextAsset xmlRaw = (TextAsset)	Resources.Load("test", typeof(TextAsset));
		XDocument g = XDocument.Parse(xmlRaw.ToString());

		var nodes = from b in g.Descendants("games")
		select b;

		var root = from b in nodes.Descendants("game")
		select b;
			
		XElement xmlGame = null;
		foreach (var r in root) {

			if(r.Attribute("name").Value.Equals(gameName))
			{
				xmlGame = r;
			}
		}
		// Only a matched game whose type is "association" is read. Any other type, or no match,
		// leaves the lists empty, and ConfigurePiece then builds no cards.
		if (xmlGame != null && xmlGame.Attribute ("type").Value.Equals ("association")) {
			XElement element = xmlGame.Element("background");
			if (element != null) {
				// The explicit float conversions read h and w as XML numbers.
				backgroundObject.Height = (float)element.Attribute ("h");
				backgroundObject.Width = (float)element.Attribute ("w");
				if (element.Element ("color") != null) {
					backgroundObject.ColorR = element.Element ("color").Attribute ("r").Value;
					backgroundObject.ColorG = element.Element ("color").Attribute ("g").Value;
					backgroundObject.ColorB = element.Element ("color").Attribute ("b").Value;
				}
				if (element.Element ("image") != null) {
					backgroundObject.Image = element.Element ("image").Attribute ("name").Value;
				}
			}
		
            XElement victoryElement = xmlGame.Element("victory");
            // x and y may be fractional, but w and h must be whole numbers because SetDimensions
            // takes integers.
            if (xmlGame.Element("victory") != null)
            {
                victoryObject = new ASObjectVictory();
                string vitW = victoryElement.Attribute("w").Value;
                string vitH = victoryElement.Attribute("h").Value;
                string vitX = victoryElement.Attribute("x").Value;
                string vitY = victoryElement.Attribute("y").Value;

                victoryObject.X = float.Parse(vitX);
                victoryObject.Y = float.Parse(vitY);
                victoryObject.Width = Convert.ToInt32(vitW);
                victoryObject.Height = Convert.ToInt32(vitH);
            }

			// The starts and ends elements are expected to exist. Each start needs an image and a
			// position, while its description is optional.
			var starts = from s in xmlGame.Element("starts").Elements("start")
						select s;

			var ends = from s in xmlGame.Element("ends").Elements("end")
						select s;
			
			Debug.Log("Start: ");
			foreach(var s in starts)
			{
				string imageName = s.Element("image").Attribute("name").Value;
				string x = s.Element("position").Attribute("x").Value;
				string y = s.Element("position").Attribute("y").Value;
				Debug.Log("image: " + imageName + ", x: " + x + ", y: " + y);
				ASObjectStart startObject = new ASObjectStart(imageName, float.Parse(x), float.Parse(y));
                if (s.Element("description") != null) {
                    string d = s.Element("description").Attribute("text").Value;
                    startObject.Description = d;
                }
				startObjectList.Add(startObject);
				Debug.Log(startObject.ToString());
			} 

			Debug.Log("End: ");
			foreach(var e in ends)
			{
				string imageName = e.Element("image").Attribute("name").Value;
				if(e.Element("position") != null){
					string type = e.Element("position").Attribute("type").Value;
					if(type.Equals("absolute"))
					{
					}else if(type.Equals("left"))
					{
					
					}else if(type.Equals("right"))
					{
					
					}else if(type.Equals("center"))
					{
					
					}else if(type.Equals("bottom"))
					{
					
					}else if(type.Equals ("top"))
					{
					
					}
				}
				// Each end entry takes only its image name from the XML; its position and collider
				// values are all built as zero.
				ASObjectEnd endObject  = new ASObjectEnd(0f,0f,0f,0f);
				endObject.Image = imageName;
				endObjectList.Add(endObject);
				Debug.Log(endObject.ToString());
			}
		
		}
	}


		
}
