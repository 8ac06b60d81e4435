using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pages through the children of a UIGrid one element at a time. currentScrolledElements is the
/// index of the child on show, and with occlusionCulling only that child and the one being left
/// stay active.
/// </summary>
[RequireComponent (typeof(UIGrid))]
[ExecuteInEditMode]
public class PageScrollView : MonoBehaviour
{
    public delegate void callback();//serve per richiamare una eventuale azione da esterno

    public float[] factors;//fattori di scorrimento
    public float[] duration_swipe; // questa è l'animazione di swipe vettori storati per swipe
    private bool isStart; //serve per l'on Enable
    private UIGrid.Arrangement orientamento; //get orientation dalla uigrid ma è del tutto inutile

    private UIPanel panel;//pannello
    private int elementsPerPage; // sempre 1 perchè non serve scorrere di più

    public int currentScrolledElements;//indice attuale di scorrimento

    private int elementsPerPage2;// sempre 1 perchè non serve scorrere di più

    private Vector3 startingScrollPosition; // coordinate position
    public float duration = 1.5f; //animazione scorrimento di defult per tutte le card
    public bool level_principal; //serve per capire se sullo stesso return segnalato di false blocca l'input finchè non scatta l'evento
    public bool disableLastFrameDissipationAnimation;

    public int n; // numero card, x assez chiarezza
    private UIGrid grid; // la griglia
    private int n_figli;//numero tools, per check

    public int depth = 5; // profondità della visualizzazione
    public bool fullscreen = true; // booleana se prendere tutto lo spazio disponibile
    public bool ratio = true; // se true non setto + larghezza e altezza della card, ma prendo le stesse dimensioni scalate
    public bool occlusionCulling = true; // occlusione
    private Vector3 target; //target x animazione
    private float nextScroll; //se serve a capirti la prossima posizione che serve per l'animazione
    public float factor_movement; //fattore di scorrimento sulla base del numero di card
    private int current;//current è inutile

     public bool checkAnimation = true; // per animazioni uniche

    private List<GameObject> childs; //lista di card

    private List<CFrameContainer> containers; // lista containers

    private float widthTmp; // larghezza appoggio per il resize

    private ControllerSwipe controllerSwipe; // per lo scorrimento sui sidi
    private SpringScrollView spring; // se c'è sta roba disabiliti lo scorrimento

    private int j;

    // Use this for initialization
    void Awake() {
        // Awake runs before the first OnEnable, so that first OnEnable sees isStart false and
        // leaves Init to Start.
        isStart = false; //indico che non sto partendo per vedere se si è già inizializzato prima di questo momento
    }

     void Start ()
     {
        isStart = true;//indico che sto partendo per vedere se si è già inizializzato prima di questo momento
        Init();//faccio partire chamata init
        
        if (grid == null) grid = GetComponent<UIGrid>();//prendi componente UIGrid
       
           
            setChildCount(transform.childCount); //setto il numero dei chidl per check
            n_figli = getChildCount();

            // A factor_movement left at 0 is derived from the child count and n. For example, 9
            // children and n = 5 give (9 - 1) / (5 - 1) = 2 cells per step.
            if (factor_movement == 0) //fattore di movimento base su grandezza max base
                factor_movement = (n_figli - 1) / (float)(n - 1);
       
        Reset();//resetto (metodo)
    }

    void Init()
    {
        SpringScrollView spring = GetComponent<SpringScrollView>();
        if (spring != null)
        {
            // NextPage and PreviousPage do nothing while an enabled SpringScrollView sits on this
            // object, so a leftover one is removed here.
            Destroy(spring); //distruggi lo spring presente
        }

        // panel also marks initialisation. This block runs once, and runs again on a later enable
        // only if no panel was found.
        if (panel == null)
        {
            containers = new List<CFrameContainer>(); //setto nuova lista containers

            panel = NGUITools.FindInParents<UIPanel>(gameObject);//prendi il pannello nei parent

            controllerSwipe = NGUITools.FindInParents<ControllerSwipe>(gameObject);//prendi in componente controllerswipe

            if (panel == null)
            {
                Debug.LogWarning(GetType() + " requires " + typeof(UIScrollView) + " object in order to work", this);
                enabled = false;
                return;
            }

            //se livello principale prendi i container al posto delle cardframe
            if(level_principal)
                foreach (Transform t in transform)
                {
                    CFrameContainer cFrameContainerOrigin = t.GetComponent<CFrameContainer>();
                    if (cFrameContainerOrigin)
                        containers.Add(cFrameContainerOrigin);
                }
        }
    }

    /**
     * resetto la griglia alla posizione x 0 0
     */
    public void Reset()
    {
        if (grid != null)
        {
             // Horizontal grids keep their y and z. Other arrangements go back to 0 on x and y and
             // keep z.
             if (grid.arrangement == UIGrid.Arrangement.Horizontal)
             {
                 grid.transform.localPosition = new Vector3(0, grid.transform.localPosition.y, grid.transform.localPosition.z);

             }else
             { 
                 grid.transform.localPosition = new Vector3(0, 0, grid.transform.localPosition.z);

             }

            elementsPerPage = 1; // pagine per card 
            currentScrolledElements = 0;//indice attuale

            // Every MoveBy target is measured from this position, so it has to be taken after the
            // reset above.
            startingScrollPosition = grid.transform.localPosition;//posiziona griglia

            // With culling only child 0 stays active. GetChild(0) throws if the grid has no
            // children.
            if (occlusionCulling)
            {//attivo e disattivo le cardframe
                
                int i = 0;
                foreach(Transform t in transform){
                   if(i != 0)
                    t.gameObject.SetActive(false);
                    i++;
                }

                transform.GetChild(0).gameObject.SetActive(true);
                
            }
        }
    }

    void OnEnable()
    {
        // Re-runs Init on later activations. The first enable comes before Start, which calls Init
        // itself.
        if (isStart)
          Init();
    }

    public void SetCurrentScrolledElements(int value)
    {
        currentScrolledElements = value;
    }

    // Update is called once per frame
    void Update()
    {
        changeWidth(); //funzione che ridimensiona costantemente la griglia e le cardframe giuste
    }

    void changeWidth()
    {
        // Cells are laid out again only when the panel width changes. widthTmp starts at 0, so the
        // first frame with a nonzero width always lays out. Init disables the component when no
        // panel is found, so panel is set whenever this runs.
        if (panel.width != widthTmp && fullscreen)
        {//se la larghezza del panel è diversa dalla tmp e sono in fullscren
            grid.cellWidth = (int)panel.width;//resize larghezza

            if(!ratio)
               grid.cellHeight = (int)panel.height;//se non mantengo proporzioni resize altezza

            // The base for later moves is taken again before the cells shift, while on the first page.
            if (currentScrolledElements == 0)
                startingScrollPosition = grid.transform.localPosition;
            grid.Reposition();//setta la posizione

            widthTmp = panel.width;//setta larghezza
        }
    }

    void MoveBy(Vector3 target, SpringScrollView.OnFinished mycallback = null, float seconds = 2)
    {
        if (panel != null)
        {
            // target is a distance from startingScrollPosition, not an absolute position. The
            // spring ends at startingScrollPosition - target.
            SpringScrollView.Begin(this.gameObject, startingScrollPosition - target, seconds, grid.arrangement, mycallback);
        }
    }

    //controlla indice
    public int getIndex()
    {
        return currentScrolledElements;
    }

    /**
     * serve in caso di swipe vertical invece per spostarsi in orizzontal cambia indice
     */
    public void MoveGrid(int index)
    {
        getGameObjectActive().SetActive(false);

        // index comes in 1-based, like Card.indexRowDown and indexRowUp. For example, 3 selects
        // child 2 at x = -2 * cellWidth.
        index--;

        grid = GetComponent<UIGrid>();
        // Jumps without animation and forces z to 0. The old card is hidden before the jump and
        // the new one shown after it.
        transform.localPosition = new Vector3(-grid.cellWidth * index, transform.localPosition.y, 0);

        currentScrolledElements = index;

        getGameObjectActive().SetActive(true);
    }

    public Card getCardActive()
    {
        GameObject tmp = getGameObjectActive();

        Card card = tmp.GetComponent<Card>();

        return card;
    }
    //oggetto attivo
    public GameObject getGameObjectActive()
    {
        // Throws if currentScrolledElements is outside the child range.
        GameObject tmp = transform.GetChild(currentScrolledElements).gameObject;

        return tmp;
    }

    public bool canNextPage()
    {
        // With one element per page, moving on is allowed while the index is below n - 1. For
        // example, n = 5 stops at index 4.
        if (currentScrolledElements + elementsPerPage > n - elementsPerPage)
            return false;

        return true;
    }

    public bool canPreviousPage()
    {
        if (currentScrolledElements - elementsPerPage < 0)
            return false;

        return true;
    }

    GameObject subcard;
    public void DisableElement()
    {
        // subcard must be set before this call. Only playTransitionAnimation sets it.
        subcard.GetComponent<UIPlayTween>().Play(false);
        // Set replaces earlier onFinished handlers, so the callback does not pile up across
        // transitions.
        EventDelegate.Set(subcard.GetComponent<UIPlayTween>().onFinished, callback_nextFinish);
    }

    /*
     * callbackk per non bloccare input
     */ 
    public void callback_nextFinish()
    {
        // Releases the input lock taken before the move, then lets the container at the new index
        // get ready for its next forward step.
        if (controllerSwipe)
        {
            controllerSwipe.IsPlaying = false;
        }
        // The index is bounded by n rather than by the child count, hence this check.
        if (currentScrolledElements < transform.childCount)
        {
            BaseContainerAnimation cFrameContainer = transform.GetChild(currentScrolledElements).GetComponent<BaseContainerAnimation>();
            if (cFrameContainer)
            {
                cFrameContainer.ReadyForward();
            }
        }
    }

    public void callback_prevFinish()
    {
        if (controllerSwipe)
        {
            controllerSwipe.IsPlaying = false;
        }
        if (currentScrolledElements < transform.childCount)
        {
            BaseContainerAnimation cFrameContainer = transform.GetChild(currentScrolledElements).GetComponent<BaseContainerAnimation>();
            if (cFrameContainer)
            {
                cFrameContainer.ReadyBack();
            }
        }
    }

    /// <summary>
    /// card1 is the card being left and card2 the one arriving. card2 is drawn one depth above
    /// card1 and starts its tween from the local origin.
    /// </summary>
    private void playTransitionAnimation(GameObject card1, GameObject card2, bool forward)
    {
        UIWidget uiWidget1 = card1.GetComponent<UIWidget>();
        UIWidget uiWidget2 = card2.GetComponent<UIWidget>();

        // metti in secondo piano a sinistra quella che ci passa davanti
        uiWidget1.depth = depth;
        // metti in primo piano quella che andrà a dx
        uiWidget2.depth = depth + 1;

        card2.transform.localPosition = Vector3.zero;

        card2.GetComponent<UIPlayTween>().Play(forward);

        subcard = card1;

        DisableElement();
    }

    public void stopSwipe()
    {

    }

    /**
     * serve per le pagine verticali se sono container mi attiva le animazioni altrimenti cambia pagina
     */ 
    public float NextPageVertical()
    {

        // A container that handles the vertical step itself returns true, and the index stays
        // unchanged. The return value is always the current index.
        BaseContainerAnimation cFrameContainer = transform.GetChild(currentScrolledElements).GetComponent<BaseContainerAnimation>();
        if (cFrameContainer != null)
        {
            bool containerControlled = cFrameContainer.PlayVerticalForward();
            if (containerControlled)
                return currentScrolledElements; //niente problemasse non rispettano
        }
        if (controllerSwipe)
        {
            controllerSwipe.IsPlaying = false;
        }

        return currentScrolledElements; ;


    }
    public float PrevPageVertical()
    {

        BaseContainerAnimation cFrameContainer = transform.GetChild(currentScrolledElements).GetComponent<BaseContainerAnimation>();
        if (cFrameContainer != null)
        {
            bool containerControlled = cFrameContainer.PlayVerticalReverse();
            if (containerControlled)
                return currentScrolledElements; //niente problemasse non rispettano
        }


        return currentScrolledElements; ;


    }

    /**
     * se sono container mi attiva le animazioni altrimenti cambia pagina
     */ 
     public float NextPage(SpringScrollView.OnFinished call = null)
    {

        // The spring is cached on first use. While an enabled SpringScrollView is present, the
        // call changes nothing and returns the current index.
        if (spring == null)
            spring = GetComponent<SpringScrollView>();
       
        if (spring == null || !spring.enabled)
        {
        if (currentScrolledElements < transform.childCount)
            {
                BaseContainerAnimation cFrameContainer = transform.GetChild(currentScrolledElements).GetComponent<BaseContainerAnimation>();
                // A container that consumes the step (PlayForward returns true) keeps the index.
                // Setting checkAnimation to false skips this check once, and it is set back to
                // true just below.
                if (cFrameContainer != null && checkAnimation)
                {
                    bool containerControlled = cFrameContainer.PlayForward();
                    if (containerControlled)
                        return currentScrolledElements; //niente problemasse non rispettano
                }
                if (controllerSwipe)
                {
                    controllerSwipe.IsPlaying = false;
                }
            }

            checkAnimation = true;
            //se non sono container

            if (panel != null && enabled)
            {
                float factor_app;
                // Per-index overrides are looked up by the index being left. A 0, a missing array
                // or an index past its end falls back to factor_movement or duration. For example,
                // factors = {0, 2} moves two cells when leaving index 1.
                if (factors != null && currentScrolledElements < factors.Length && factors[currentScrolledElements] != 0)
                {
                    factor_app = factors[currentScrolledElements];

                }
                else
                {
                    factor_app = factor_movement;
                }

                float duration_app;
                if (duration_swipe != null && currentScrolledElements < duration_swipe.Length && duration_swipe[currentScrolledElements] != 0)
                {
                    duration_app = duration_swipe[currentScrolledElements];
                }
                else
                {
                    duration_app = duration;
                }

                if (grid.arrangement == UIGrid.Arrangement.Horizontal)
                {//se oriz movimento su asse x in base alla larghezza della card
                    // The step is added to the current offset. At x = -400 with cellWidth 400 and
                    // factor 1 the target is 800, so the spring ends at startingScrollPosition.x -
                    // 800.
                    nextScroll = -transform.localPosition.x + grid.cellWidth * factor_app;
                    target = new Vector3(nextScroll, 0, 0);
                }
                else if (grid.arrangement == UIGrid.Arrangement.Vertical)
                {//se vert movimento su asse y in base alla larghezza della card
                     // The vertical target comes from the index, not the current position. Index 2
                     // with cellHeight 300 and factor 1 gives 900, and the grid ends 900 above its
                     // start.
                     nextScroll = grid.cellHeight * (currentScrolledElements + 1) * factor_app;
                     target = new Vector3(0, -nextScroll, 0);
                }

                // The index is bounded by n - elementsPerPage, not by the child count.
                currentScrolledElements += elementsPerPage;

                //fix
                if (currentScrolledElements > n - elementsPerPage)
                    currentScrolledElements = n - elementsPerPage;

                // With culling, the arriving card is shown before the move and callback_nextPage
                // hides the previous one when the spring ends. Without culling, the default
                // callback releases the input lock, and a caller's callback replaces it.
                if (occlusionCulling)
                {
                    GameObject o = getGameObjectActive();//getta e attiva driekt della cardframe
                    o.SetActive(true);


                    SpringScrollView.OnFinished mycallback = callback_nextPage;
                    //move del contenitore
                    MoveBy(target, mycallback, duration_app);

                }
                else if (call == null)
                {
                    if (controllerSwipe) controllerSwipe.IsPlaying = true;
                    MoveBy(target, callback_nextFinish, duration_app);
                }
                else
                {
                    MoveBy(target, call, duration_app);
                }
            }
        }

        return currentScrolledElements;
    }

    /**
     * solo per pulsanti
     */ 
    public void NextPage2()
    {
        NextPage(null);
    }

    /**
     * solo per pulsanti
     */ 
    public void PreviousPage2()
    {
        PreviousPage(null);
    }

    public float PreviousPage(SpringScrollView.OnFinished call = null)
    {
        if (spring == null)
            spring = GetComponent<SpringScrollView>();
       
        if (spring == null || !spring.enabled)
        {
            float scroll;
            // Only the main level gives containers a chance to handle the backward step.
            if (level_principal && checkAnimation)
            {
                
                BaseContainerAnimation cFrameContainer = transform.GetChild(currentScrolledElements).GetComponent<BaseContainerAnimation>();
                if (cFrameContainer != null)
                {
                    bool containerControlled = cFrameContainer.PlayReverse();
                    if (containerControlled)
                    {
                        if (controllerSwipe) controllerSwipe.IsPlaying = true;
                        return currentScrolledElements;
                    } //niente problemasse non rispettano
                }
                if (controllerSwipe) controllerSwipe.IsPlaying = true;
            }
           
            checkAnimation = true;
            //se non sono container

            if (panel != null && enabled)
            {
                // Here the index is lowered and clamped to 0 first, so overrides are looked up by
                // the destination index, unlike NextPage.
                currentScrolledElements -= elementsPerPage;

                if (currentScrolledElements < 0)
                {
                    currentScrolledElements = 0;
                }

                float factor_app;
                if (factors != null && currentScrolledElements < factors.Length && factors[currentScrolledElements] != 0)
                {
                    factor_app = factors[currentScrolledElements];

                }
                else
                {
                    factor_app = factor_movement;
                }

                float duration_app;
                if (duration_swipe != null && currentScrolledElements < duration_swipe.Length && duration_swipe[currentScrolledElements] != 0)
                {
                    duration_app = duration_swipe[currentScrolledElements];
                }
                else
                {
                    duration_app = duration;
                }

                if (grid.arrangement == UIGrid.Arrangement.Horizontal)
                {
                    scroll = -transform.localPosition.x - grid.cellWidth * factor_app;
                    target = new Vector3(scroll, 0, 0);
                }
                else
                {
                    // The vertical target comes from the destination index. Index 1 with
                    // cellHeight 300 gives 300 * factor_app.
                    scroll = (grid.cellHeight * currentScrolledElements) * factor_app;
                    target = new Vector3(0, -scroll, 0);
                }

                if (occlusionCulling)
                {
                    GameObject o = getGameObjectActive();
                    o.SetActive(true);

                    SpringScrollView.OnFinished mycallback = callback_prevPage;
                    MoveBy(target, mycallback, duration_app);

                }
                else if (call == null)
                {
                    if (controllerSwipe) controllerSwipe.IsPlaying = true;
                    MoveBy(target, callback_prevFinish, duration_app);
                }
                else
                {
                    MoveBy(target, call, duration_app);
                }
            }
        }

        return currentScrolledElements;
    }

    public void setNumberElements(int value)
    {
        n = value;
    }

    public bool isLastItem()
    {
        if (panel != null)
        {
            return true;
        }
        return false;
    }

    private void setChildCount(int n)
    {
        n_figli = n;
    }

    public int getChildCount()
    {
        return transform.childCount;
    }

    void callback_nextPage()
    {//spegnimento oggetto delle card non necessarie in tab
        // Runs after NextPage has already advanced the index, so index - 1 is the card just left.
        GameObject o = transform.GetChild(currentScrolledElements - 1).gameObject;
        o.SetActive(false);
    }

    void callback_prevPage()
    {//spegnimento oggetto delle card non necessarie in tab
        // Runs after PreviousPage has already lowered the index, so index + 1 is the card just
        // left. It also releases the input lock that the main level takes before the move.
        if (controllerSwipe)
        {
            controllerSwipe.IsPlaying = false;
        }
        GameObject o = transform.GetChild(currentScrolledElements + 1).gameObject;
        o.SetActive(false);
    }
}
