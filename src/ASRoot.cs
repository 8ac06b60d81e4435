/*
 * Builds an association game from an XML resource. Prova finds the game entry by name and fills
 * the start and end lists, the background settings and an optional victory panel. ConfigurePiece
 * then shuffles start and end entries in step and spawns one draggable card and one drop target
 * per pair, both named by the pair index. ASTarget reports each correct drop back through
 * VerifyVictory, which keeps one flag per pair and hands either the final message or that pair's
 * description to ASBehavior. SetGameName drives the setup and needs OnEnable to have loaded the
 * atlas first, because card creation reads it.
 */
using System;
using System.Xml.Linq;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

/// <summary>
/// Holds the background values read from the XML. The colour channels are kept as the raw attribute
/// strings and converted in ConfigurePiece. An Image left null, or any channel left null, means
/// that setting is not applied.
/// </summary>
public class ASObjectBackground
{
    private string image;

    private float height;

    private float width;

    private string color;

    private float positionX;

    private float positionY;

    //Colors
    private string colorR;
    private string colorG;
    private string colorB;

    public string ColorB
    {
        get { return colorB; }
        set { colorB = value; }
    }

    public string ColorG
    {
        get { return colorG; }
        set { colorG = value; }
    }

    public string ColorR
    {
        get { return colorR; }
        set { colorR = value; }
    }

    public float PositionY
    {
        get { return positionY; }
        set { positionY = value; }
    }

    public float PositionX
    {
        get { return positionX; }
        set { positionX = value; }
    }

    public string Color
    {
        get { return color; }
        set { color = value; }
    }

    public float Width
    {
        get { return width; }
        set { width = value; }
    }

    public float Height
    {
        get { return height; }
        set { height = value; }
    }

    public string Image
    {
        get { return image; }
        set { image = value; }
    }
}

/// <summary>
/// Position, size and message of the victory panel. An instance exists only when the game entry has
/// a victory element, and ConfigurePiece skips panel layout while the field holding it is null.
/// </summary>
public class ASObjectVictory
{
    private float x;

    private float y;

    private int width;

    private int height;

    private string message;

    public string Message
    {
        get { return message; }
        set { message = value; }
    }

    public float X
    {
        get { return x; }
        set { x = value; }
    }

    public float Y
    {
        get { return y; }
        set { y = value; }
    }

    public int Width
    {
        get { return width; }
        set { width = value; }
    }

    public int Height
    {
        get { return height; }
        set { height = value; }
    }
}   


public class ASRoot: MonoBehaviour
{
    private string gameName;
    private System.Collections.Generic.List<GamePiece> pieceStart = new System.Collections.Generic.List<GamePiece>();
    private System.Collections.Generic.List<GamePiece> pieceTarget = new System.Collections.Generic.List<GamePiece>();

    //Liste per lo xml
    private System.Collections.Generic.List<ASObjectStart> startObjectList = new System.Collections.Generic.List<ASObjectStart>();
    private System.Collections.Generic.List<ASObjectEnd> endObjectList = new System.Collections.Generic.List<ASObjectEnd>();
    /// <summary>
    /// Created up front so ConfigurePiece can read it even when the game has no background element;
    /// its floats then stay 0, so the background is placed at 0,0 and sized 0 by 0.
    /// </summary>
    private ASObjectBackground backgroundObject = new ASObjectBackground();

    /// <summary>
    /// When set, Start loads debuggingGameName itself instead of waiting for an outside call to
    /// SetGameName.
    /// </summary>
    public bool debugging;

    public string debuggingGameName;

    private GameObject[] gameObjectsTarget;

    private Texture2D gameBackground;

    private GameObject gameBackgroundObject;

    private GameObject gameVictoryPanelObject;

    /// <summary>
    /// Incremented once per start element read in Prova and not reset anywhere in this class;
    /// ConfigurePiece builds at most this many pairs.
    /// </summary>
    private int GAME_PIECE_LIMIT = 0;

    private ASObjectVictory victoryObject;

    
    //ATLAS
    private GameObject atlas;
    private UIAtlas atlasComponent;

    //MESSAGGI
    private string[] messages;

    //ASSOCIAZIONI PARETE DESTRA  
    private ASObjectStart[] randomizedPiecesStart;
    /// <summary>
    /// Shuffled copies of the start and end lists; the same index in both arrays is one matching
    /// pair, and that index becomes the name of both the card and its target.
    /// </summary>
    private ASObjectEnd[] randomizedPiecesTarget;

    //PREFAB
    private GameObject prefabCard;
    private GameObject prefabCardTarget;

    //PARENT
    private GameObject parentGridStart;
    private GameObject parentTarget;

    /// <summary>
    /// One flag per spawned pair, indexed by the pair's name, set to true by VerifyVictory when
    /// that card lands on its target.
    /// </summary>
    private bool[] victory;

    /// <summary>
    /// Finds the background texture and victory panel by tag and loads the card atlas. OnEnable
    /// runs before Start, so these are ready when the debugging path calls SetGameName. If the
    /// atlas resource is missing, the cast yields null and GetComponent throws.
    /// </summary>
    private void OnEnable()
    {
        this.gameBackgroundObject = GameObject.FindGameObjectWithTag("TargetTexture");
        this.gameVictoryPanelObject = GameObject.FindGameObjectWithTag("GameVictoryPanel");
        this.atlas = Resources.Load("Games/Atlas/CardAtlas") as GameObject;
        this.atlasComponent = this.atlas.GetComponent<UIAtlas>();
    }

    /// <summary>
    /// Loads both card prefabs and finds the Drag and Hold parents, then parses the XML and builds
    /// the board. Prova must come first, because ConfigurePiece works only on the lists that Prova
    /// fills.
    /// </summary>
    public void SetGameName(string name)
    {
        this.prefabCard = Resources.Load("Games/Prefab/Association/Card") as GameObject;
        this.prefabCardTarget = Resources.Load("Games/Prefab/Association/CardTarget") as GameObject;
        this.parentGridStart = GameObject.FindGameObjectWithTag("Drag");
        this.parentTarget = GameObject.FindGameObjectWithTag("Hold");

        this.gameName = name;
        this.Prova();
        this.ConfigurePiece();
    }

    private void Start()
    {
        // Only the debugging path starts a game here; otherwise the board stays empty until
        // something calls SetGameName.
        if (this.debugging)
        {
            if (this.debuggingGameName.Length > 0)
            {
                this.SetGameName(this.debuggingGameName);
            }
            else 
            {
                Debug.Log("ATTENZIONE INSERIRE IL NOME DEL GIOCO PER IL DEBUG!");
            }
        }       
    }

    /// <summary>
    /// Returns the shuffled start entry at a card index. 999 yields null, and any other value
    /// outside the array throws IndexOutOfRangeException.
    /// </summary>
    public ASObjectStart GetPiece(int piece)
    {
        if (piece != 999)
        {
            return this.randomizedPiecesStart[piece];
        }

        return null;
    }

    /// <summary>
    /// Sorts in place by the object names read as integers, so names 10, 2, 1 end up as 1, 2, 10
    /// rather than in text order. A name that is not a number makes Convert.ToInt32 throw
    /// FormatException. Each pass scans the whole array, which gives n-1 passes of n-1 comparisons.
    /// </summary>
    private void BubbleSort(GameObject[] vector)
    {
        GameObject temp;

        for (int i = 0; i < vector.Length - 1; i++)
        {

            for (int k = 0; k < (vector.Length - 1); k++)
            {
                if (Convert.ToInt32(vector[k].name) > Convert.ToInt32(vector[k + 1].name))
                {
                    temp = vector[k];
                    vector[k] = vector[k + 1];
                    vector[k + 1] = temp;
                }
            }
        }
    }

    private void ConfigurePiece()
    {
        // Copies the lists so the shuffle leaves startObjectList and endObjectList in file order.
        this.randomizedPiecesStart = this.startObjectList.ToArray();
        this.randomizedPiecesTarget = this.endObjectList.ToArray();

        // A Fisher-Yates shuffle over the length of the shorter array, applying one random index
        // to both arrays so the start at i keeps its end at i. Random.Range with int arguments
        // excludes its upper bound: with 3 pairs, step 0 picks 0 to 2 and step 2 can only pick 2.
        // Entries beyond the shorter length are never moved.
        for (int i = 0; i < Math.Min(this.randomizedPiecesStart.Length, this.randomizedPiecesTarget.Length); i++)
        {
            ASObjectStart temp = this.randomizedPiecesStart[i];
            ASObjectEnd tempTarget = this.randomizedPiecesTarget[i];

            int randomIndex = UnityEngine.Random.Range(i, Math.Min(this.randomizedPiecesStart.Length, this.randomizedPiecesTarget.Length));
            int randomIndexTarget = randomIndex;

            this.randomizedPiecesStart[i] = this.randomizedPiecesStart[randomIndex];
            this.randomizedPiecesStart[randomIndex] = temp;

            this.randomizedPiecesTarget[i] = this.randomizedPiecesTarget[randomIndexTarget];
            this.randomizedPiecesTarget[randomIndexTarget] = tempTarget;
        }

        // maxIndex is the smaller of the start count and GAME_PIECE_LIMIT. The loop below also
        // reads randomizedPiecesTarget up to maxIndex, so the XML needs at least as many end
        // entries as start entries.
        int maxIndex = 0;

        if (startObjectList.Count < this.GAME_PIECE_LIMIT)
        {
            maxIndex = startObjectList.Count;
        }
        else
        {
            maxIndex = this.GAME_PIECE_LIMIT;
        }

        this.gameObjectsTarget = GameObject.FindGameObjectsWithTag("GAssItemTarget");
        this.BubbleSort(gameObjectsTarget);

        // messages[i] holds the description of the pair named i, which VerifyVictory and
        // ShowDescription look up by that name.
        this.messages = new string[maxIndex];

        this.victory = new bool[maxIndex];

        for (int i = 0; i < maxIndex; i++)
        {
            this.victory[i] = false;
        }

        for (int i = 0; i < maxIndex; i++)
        {
            ASObjectStart startPiece = this.randomizedPiecesStart[i];
            ASObjectEnd endPiece = this.randomizedPiecesTarget[i];

            this.messages[i] = startPiece.Description;
            // The card and its target get the same name i; ASTarget compares these names on a
            // trigger so that only the matching card is accepted.
            this.CreateCard(this.atlasComponent, startPiece.Image, i.ToString());

            Vector3 colliderSize = new Vector3(endPiece.ColliderW, endPiece.ColliderH, 0f);
            Vector3 colliderCenter = new Vector3(endPiece.PositionX, endPiece.PositionY, 0f);
            Vector3 imagePosition = new Vector3(endPiece.ImagePositionX, endPiece.ImagePositionY, 0f);
            // Image size from the size element; when the XML had none, these are whatever values
            // ASObjectEnd holds by default.
            int[] imageSize = {endPiece.ImageW, endPiece.ImageH };

            this.CreateCardTarget(colliderSize, colliderCenter, imagePosition, i.ToString(), imageSize);
        }

        //Se il background non è nullo vado a cambiare la texture del background
        if (this.backgroundObject.Image != null)
        {
            // The image name from the XML is a path under the Associazioni textures folder; if
            // that resource is missing, Resources.Load returns null and mainTexture is set to
            // null.
            this.gameBackground = Resources.Load("Games/Textures/Associazioni/"+backgroundObject.Image) as Texture2D;
            this.gameBackgroundObject.GetComponent<UITexture>().mainTexture = this.gameBackground;
        }

        //Se il colore non è nullo vado a cambiare il colore
        if (this.backgroundObject.ColorR != null && this.backgroundObject.ColorG != null
            && this.backgroundObject.ColorB != null)
        {
            Debug.Log("COLORIIIII: " + this.backgroundObject.ColorR + this.backgroundObject.ColorG + this.backgroundObject.ColorB);
            // Each channel is a decimal string divided by 255 to reach Unity's 0 to 1 range:
            // r=255, g=128, b=0 gives about (1, 0.502, 0). A channel that is not numeric makes
            // Convert.ToInt32 throw.
            this.gameBackgroundObject.GetComponent<UITexture>().color = new Color(Convert.ToInt32(this.backgroundObject.ColorR) / 255f, Convert.ToInt32(this.backgroundObject.ColorG) / 255f, Convert.ToInt32(this.backgroundObject.ColorB) / 255f);
        }

        //Sistemo la posizione
        float x = this.backgroundObject.PositionX;
        float y = this.backgroundObject.PositionY;

        float h = this.backgroundObject.Height;
        float w = this.backgroundObject.Width;

        // Width and height are truncated to int for SetDimensions, so w=300.7 becomes 300.
        this.gameBackgroundObject.transform.localPosition = new Vector3(x, y, 0f);
        this.gameBackgroundObject.GetComponent<UITexture>().SetDimensions((int)w, (int)h);

        //Grandezza pannello vittoria
        if (this.victoryObject != null)
        {
            // Applies the victory element's position and size to the tagged panel sprite.
            this.gameVictoryPanelObject.transform.localPosition = new Vector3(this.victoryObject.X, this.victoryObject.Y, 0f);
            this.gameVictoryPanelObject.GetComponent<UISprite>().SetDimensions(victoryObject.Width, victoryObject.Height);
        }
    }

    /// <summary>
    /// Marks the pair as placed, then checks the flags and stops at the first false one. With flags
    /// true, false, true the check ends false and ASBehavior gets messages[item], the description
    /// of the card just placed. Only when every flag is true does it get the fixed congratulation
    /// text with true. item comes from the target's name, so it must be below the pair count.
    /// </summary>
    public void VerifyVictory(int item) 
    {
        this.victory[item] = true;

        bool checkVictory = false;

        for (int i = 0; i < victory.Length; i++)
        {
            if (this.victory[i] == true)
            {
                checkVictory = true;
            }else
            {
                checkVictory = false;
                break;
            }
        }

        if (checkVictory)
        {
            this.gameObject.GetComponent<ASBehavior>().Victory("Complimenti!\n Hai disposto gli oggetti in modo corretto! ", true);
        }
        else 
        {
            this.gameObject.GetComponent<ASBehavior>().Victory(this.messages[item],false);
        }
    }

    /// <summary>
    /// Shows a placed pair's description without changing any victory flag.
    /// </summary>
    public void ShowDescription(int item)
    {
        this.gameObject.GetComponent<ASBehavior>().Victory(this.messages[item], false);
    }

    #region XMLMethods

    /// <summary>
    /// Reads the test XML resource and takes the game element whose name attribute matches
    /// gameName. The loop has no break, so when several entries share a name the last one wins. An
    /// entry without a name attribute throws NullReferenceException. Nothing is read unless the
    /// match has type association.
    /// </summary>
    private void Prova()
    {
        TextAsset xmlFile = (TextAsset)Resources.Load("test", typeof(TextAsset));
        XDocument xmlDoc = XDocument.Parse(xmlFile.ToString());
        IEnumerable<XElement> games = from g in xmlDoc.Descendants("games") select g;
        IEnumerable<XElement> gamelist = from n in games.Descendants("game") select n;
        XElement element = null;
        foreach (XElement el in gamelist)
        {
            if (el.Attribute("name").Value.Equals(this.gameName))
            {
                element = el;
            }
        }

        if (element != null && element.Attribute("type").Value.Equals("association"))
        {

            XElement objectBG = element.Element("background");

            //Controllo se esiste il background
            if (element.Element("background") != null)
            {
                // The explicit XAttribute casts to float read numbers in XML format, whatever the
                // culture, and throw if the attribute is missing, so a background element needs h,
                // w, x and y.
                this.backgroundObject.Height = (float)objectBG.Attribute("h");
                this.backgroundObject.Width = (float)objectBG.Attribute("w");
                this.backgroundObject.PositionX = (float)objectBG.Attribute("x");
                this.backgroundObject.PositionY = (float)objectBG.Attribute("y");
            }

            //Controllo se esiste il colore
            if (objectBG != null && objectBG.Element("color") != null)
            {
                // Colour channels are stored as strings here and converted only in ConfigurePiece.
                this.backgroundObject.ColorR = objectBG.Element("color").Attribute("r").Value;
                this.backgroundObject.ColorG = objectBG.Element("color").Attribute("g").Value;
                this.backgroundObject.ColorB = objectBG.Element("color").Attribute("b").Value;
            }

            //Controllo se esiste l'immagine
            if (objectBG != null && objectBG.Element("image") != null)
            {
                // Only the image name is kept; ConfigurePiece turns it into a texture resource
                // path.
                this.backgroundObject.Image = objectBG.Element("image").Attribute("name").Value;
            }

            #region Victory
            XElement victory = element.Element("victory");

            if (element.Element("victory") != null)
            {
                // A victory element needs w, h, x, y and description, and .Value throws on any
                // that is missing. w and h must be whole numbers for Convert.ToInt32, while x and
                // y go through float.Parse using the current culture.
                this.victoryObject = new ASObjectVictory();

                string width = victory.Attribute("w").Value;
                string height = victory.Attribute("h").Value;
                string x = victory.Attribute("x").Value;
                string y = victory.Attribute("y").Value;
                string description = victory.Attribute("description").Value;

                this.victoryObject.X = float.Parse(x);
                this.victoryObject.Y = float.Parse(y);
                this.victoryObject.Width = Convert.ToInt32(width);
                this.victoryObject.Height = Convert.ToInt32(height);
                this.victoryObject.Message = description;

                // The panel message goes to ASBehavior with false as soon as the game is read,
                // before any piece is placed.
                this.gameObject.GetComponent<ASBehavior>().Victory(this.victoryObject.Message,false);               
            }
            #endregion


            // The starts and ends elements are required: Element returns null for a missing one,
            // and calling Elements on it throws right here.
            IEnumerable<XElement> start = from startelement in element.Element("starts").Elements("start") select startelement;
            IEnumerable<XElement> endElement = from endelement in element.Element("ends").Elements("end") select endelement;

            //Ciclo per i collegamenti di sinistra
            foreach (XElement startPiece in start)
            {
                String name = startPiece.Attribute("name").Value;
                String image = startPiece.Element("image").Attribute("name").Value;

                String positionX = startPiece.Element("position").Attribute("x").Value;
                String positionY = startPiece.Element("position").Attribute("y").Value;

                // Each start needs image and position elements. Description is optional; when it
                // is absent, the entry's Description stays as ASObjectStart leaves it.
                ASObjectStart objectMessage = new ASObjectStart(image, float.Parse(positionX), float.Parse(positionY));

                //Controllo se c'è il messaggio descrittivo
                if (startPiece.Element("description") != null)
                {
                    string descriptionText = startPiece.Element("description").Attribute("text").Value;
                    objectMessage.Description = descriptionText;
                }

                this.startObjectList.Add(objectMessage);

                // Counts one piece per start element, which later caps the number of pairs built.
                this.GAME_PIECE_LIMIT++;
            }

            foreach (XElement endPiece in endElement)
            {
                // Every end needs a box element with h, w, xc and yc. The constructor below
                // receives them in the order xc, yc, h, w.
                String h = endPiece.Element("box").Attribute("h").Value;
                String w = endPiece.Element("box").Attribute("w").Value;
                String xc = endPiece.Element("box").Attribute("xc").Value;
                String yc = endPiece.Element("box").Attribute("yc").Value;


                //Controllo il colider
                ASObjectEnd objectEnd = new ASObjectEnd(float.Parse(xc), float.Parse(yc), float.Parse(h), float.Parse(w));

                //Se la posizione dell'immagine è specificata nell'xml
                if (endPiece.Element("position") != null)
                {
                    // Only the type absolute is applied; any other type string leaves the image
                    // position unset here.
                    string typePosition = endPiece.Element("position").Attribute("type").Value;

                    //Se è in valori assoluti
                    if (typePosition.Equals("absolute") == true)
                    {
                        float x = float.Parse(endPiece.Element("position").Attribute("x").Value);
                        float y = float.Parse(endPiece.Element("position").Attribute("y").Value);

                        objectEnd.ImagePositionX = x;
                        objectEnd.ImagePositionY = y;
                    }

                }

                //Se l'immagine è specificata in larghezza e altezza
                if (endPiece.Element("size") != null)
                {
                    // The size w and h must be whole numbers, since Convert.ToInt32 on a string
                    // such as 12.5 throws FormatException.
                    string imageW = endPiece.Element("size").Attribute("w").Value;
                    string imageH = endPiece.Element("size").Attribute("h").Value;

                    int convertWidth = Convert.ToInt32(imageW);
                    int convertHeight = Convert.ToInt32(imageH);

                    objectEnd.ImageW = convertWidth;
                    objectEnd.ImageH = convertHeight;
                }

                this.endObjectList.Add(objectEnd);
            }          
        }
    }

    #endregion


    //Metodi per creazione card
    private void CreateCard(UIAtlas atlas, string sprite, string prefabName)
    {
        // NGUITools.AddChild instantiates the prefab under the Drag parent; the prefab's first
        // child must carry the UISprite that shows the atlas sprite.
        GameObject g = NGUITools.AddChild(this.parentGridStart, this.prefabCard);
        UISprite image = g.transform.GetChild(0).GetComponent<UISprite>();
        image.atlas = atlas;
        image.spriteName = sprite;
        g.name = prefabName;

    }

    /// <summary>
    /// Spawns a target under the Hold parent. The BoxCollider size and center set the drop area,
    /// and localPosition moves the whole object, so the collider center is relative to
    /// imagePosition.
    /// </summary>
    private void CreateCardTarget(Vector3 colliderSize, Vector3 colliderCenter, Vector3 imagePosition, string prefabName,int[] imageSize)
    {
        GameObject g = NGUITools.AddChild(this.parentTarget, this.prefabCardTarget);

        BoxCollider target = g.GetComponent<BoxCollider>();


        g.name = prefabName;

        target.size = colliderSize;
        target.center = colliderCenter;

        g.transform.localPosition = imagePosition;



        if (imageSize != null)
        {
            // This first-child sprite is resized here, and ASTarget later copies the dropped
            // card's sprite into it.
            UISprite targetImage = g.transform.GetChild(0).GetComponent<UISprite>();
            targetImage.width = imageSize[0];
            targetImage.height = imageSize[1];
        }
        
    }
}
