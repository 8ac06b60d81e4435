using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using TouchScript.Gestures;
using TouchScript.Events;

//controllerswipe per navigazioni a matrice
public class ControllerSwipeMatrice : MonoBehaviour {
    /// <summary>
    /// Matrix navigation. Child 0 is the vertical pager, and each of its children is one row's
    /// horizontal pager. indexVertical selects the row in list.
    /// </summary>
    List<PageScrollView> list; //lista con le cardari
    bool vertical;
    PageScrollView scrollVertical ; //scroll verticale da richiamare
    PageScrollView scrollHorizontal; //scroll orizzontale da richiamare

    int indexVertical = 0; //indice

    public GameObject sliderSegnapostiMatrice; //indicatori matrice
    private Color origin; //colore originale
    public GameObject segnaposto; //cntenitore dei segnaposto

    public UIPlayTween segnalatoreSX; //indicatoreSX 
    public UIPlayTween segnalatoreDX; //indicatoreDX 
    public UIPlayTween segnalatoreUP; //indicatoreUP 
    public UIPlayTween segnalatoreDOWN; //indicatoreDOWN 

    NavigationView nav; //per gestione audio
    public UIScrollBar scrollBar; //scrollbar

    SpringScrollView spring; //spring 

    public GameObject cardNumber; //posizione della card tipo 2/5
    List<UISprite> listSegnaposti;// lista con sprite indicatore matrie

    int maxNumRow;

    public void OnEnable()
    {
        // Subscribed here and removed in OnDisable, so the handler is registered once per
        // activation.
        GetComponent<FlickGesture>().StateChanged += HandleFlick; //aggiungo lo scroll a listner evento

        //recupero componenete navigation
        if (nav == null)
        {
            // Requires an object tagged NavigationView. It is looked up only once.
            nav = GameObject.FindGameObjectWithTag("NavigationView").GetComponent<NavigationView>();
        }
        
        //se lista route è presente
        if (list != null)
        {
            //resetto ogni scroll presente
            foreach (PageScrollView p in list)
            {
                // list is null on the first enable because Start builds it afterwards, so this
                // reset only happens on re-activation.
                p.Reset();
            }

            //attivo la cardprima
            list[0].gameObject.SetActive(true);

            //resetto le variabili + posizioni
            scrollVertical.Reset();
            indexVertical = 0;
            // Markers exist only when init_indiceMatrice ran. Red marks the current row, and
            // origin is the grey saved when the markers were built.
            if (listSegnaposti.Count > 0)
            {
                listSegnaposti[0].color = Color.red;

                for (int i = 1; i < listSegnaposti.Count; i++)
                    listSegnaposti[i].color = origin;

            }
            scrollHorizontal = list[indexVertical];
            resetScrollBar();//reset scrollbar
            resetSelectorCard();//reset posizione card

            //recupero componente cardmedia
            CMediaCard cMediaCard = scrollHorizontal.getCardActive().GetComponent<CMediaCard>();
            // A media card plays its own audio. Otherwise the navigator's audio is paused.
            if (cMediaCard)
            {
                cMediaCard.PlayAudio(); //avvio audio
            }else
                nav.pauseAudio();
        }
        else
            nav.pauseAudio();
    }

    public void OnDisable()
    {
        GetComponent<FlickGesture>().StateChanged -= HandleFlick;//rimuovo lo scroll a listner evento

        // Clears any card clip left on the navigator's AudioSource before resuming it.
        nav.GetComponent<AudioSource>().clip = null;
        nav.resumeAudio(); //faccio partire traccia base i navigator
    }

	// Use this for initialization
	void Start () {
        // Child 0 must hold the vertical PageScrollView. A row child without a PageScrollView adds
        // null to list.
        list = new List<PageScrollView>(); //inizializzo lista scrollview
        listSegnaposti = new List<UISprite>(); //inizializzo lista sprite
        
        // osservo se ci sono figli
        Transform t = transform.GetChild(0);

        //recuper componenet scroll
        scrollVertical = t.GetComponent<PageScrollView>();

        // per ogni figlio
        foreach (Transform row in t)
        {
            //recupero componenet scroll
            PageScrollView ps = row.GetComponent<PageScrollView>();
            list.Add(ps); //mi aggiungo alla mia lista
        }

        // Throws if the vertical pager has no rows.
        scrollHorizontal = list[indexVertical]; //attivo il primo scroll

        //recuper ela cardmedia e la riproduco
        CMediaCard cMediaCard = scrollHorizontal.getCardActive().GetComponent<CMediaCard>();      
        if (cMediaCard)
        {
            cMediaCard.PlayAudio(); //avvio audio card
        }

        resetScrollBar(); //reset scrollbar
        resetSelectorCard(); //reset posizion card

        //se ci sono segnalatori
        if (sliderSegnapostiMatrice != null)
        {
            // Without both the slider and the template, listSegnaposti stays empty and
            // changeColorSegnaposto does nothing.
            if (segnaposto == null)//se non ci sono sprite
            {
                Debug.LogError("Attenzione non hai definito il segnaposto");
                return;
            }

            init_indiceMatrice(); //inizia indicatori
        }
	}

    private void init_indiceMatrice()
    {
        // per ogni segnaposto metti una icona grigia
        for (int i = 0; i < list.Count; i++)
        {
            // One marker per row, named by its row index.
            GameObject tmp = NGUITools.AddChild(sliderSegnapostiMatrice, segnaposto);
            tmp.name = i.ToString();
            listSegnaposti.Add(tmp.GetComponent<UISprite>());
        }

        //l'icona attiva è rossa
        for (int i = 0; i < listSegnaposti.Count; i++)
        {
            // All markers start grey with the forward tween played. The current row's marker is
            // turned red and its tween reversed.
            listSegnaposti[i].GetComponent<TweenScale>().PlayForward();
            listSegnaposti[i].color = Color.grey;

        }
        sliderSegnapostiMatrice.GetComponent<UIGrid>().Reposition(); //riposiziono il tutto

        //salvo colore originale
        origin = listSegnaposti[0].color;

        //setto la prima icona rossa
        listSegnaposti[0].color = Color.red;

        //inizializzo
        listSegnaposti[0].GetComponent<TweenScale>().PlayReverse();
    }

    /**
     * disabilito controller da esterno
     */ 
    public void disable()
    {
        this.gameObject.SetActive(false);
    }

    /**
     * attivo controller da esterno
     */ 
    public void active()
    {
        this.gameObject.SetActive(true);
    }

	// Update is called once per frame
	void Update () {

	}

    /**
     * serve per costruzione tools 
     */ 
    public void next()
    {
        nextHorizontal();
    }

    /**
     * serve per costruzione tools 
     */ 
    public void prev()
    {
        previousHorizontal();
    }

    /**
     * cambio pagine
     */ 
    private void HandleFlick(object sender, GestureStateChangeEventArgs e)
    {
        // The larger component decides. Leftward means next card, rightward previous card, upward
        // next row and downward previous row. For example, (-50, 20) goes to the next card and
        // (10, -80) to the previous row.
        var gesture = sender as FlickGesture;
        if (e.State == Gesture.GestureState.Recognized)
        {
            Vector2 flick = gesture.ScreenFlickVector;

            if (flick.x < 0 && flick.y >0) //caso Qadrante in Alto a sx
            {
                float posX = Mathf.Abs(flick.x);
                if (posX > flick.y)
               {
                    nextHorizontal();
                    resetSelectorCard();
                }else
                {
                    nextVertical();
                    resetSelectorCard();
                }
            }
            else if (flick.x > 0 && flick.y < 0)//caso Qadrante in Basso dx
            {
                float posY = Mathf.Abs(flick.y);
                if (posY > flick.x)
                {
                    prevVertical();
                }else
                {
                    previousHorizontal();
                    resetSelectorCard();
                }
            }
            else if (flick.x < 0 || flick.y < 0)//caso Qadrante basso sx
            {
                if(flick.x < flick.y && flick.x != 0)
                {
                    nextHorizontal();
                    resetSelectorCard();
                }else
                {
                    prevVertical();
                    resetSelectorCard();
                }
            }
            else if (flick.x > flick.y && flick.x != 0) //caso Qadrante Alto Dx
            {
                previousHorizontal();
                resetSelectorCard();
            }
            else //caso normale
            {
                nextVertical();
                resetSelectorCard();
            }
        }
    }

    /**
     * riga successiva
     */ 
    private void nextHorizontal()
    {
        // Bounded by the live child count. At the last card only the right-edge hint plays. The
        // scrollbar then steps by 1 / (steps - 1), so with 5 cards it moves 0.25 per card.
        if (scrollHorizontal.getIndex() >= scrollHorizontal.getChildCount() - 1)
        {
            segnalatoreDX.Play(true);
            return;
        }

        //update scrollbar
        if (scrollBar != null)
            scrollBar.value = scrollBar.value + (1 / (float)(scrollBar.numberOfSteps - 1));

        //fermo audio
        CMediaCard cMediaCard = scrollHorizontal.getCardActive().GetComponent<CMediaCard>();
        // Audio is stopped on the card being left. The active card is read again after NextPage
        // because the index has changed.
        if (cMediaCard)
        {
            cMediaCard.StopAudio();
        }

        //scorrimento orizzontale
        scrollHorizontal.NextPage(null);
        
        //riproduco audio se card media
        cMediaCard = scrollHorizontal.getCardActive().GetComponent<CMediaCard>();
        if (cMediaCard)
        {
            cMediaCard.PlayAudio();
        }
    }

    /**
     * riga precedente
     */ 
    private void previousHorizontal()
    {
        if (scrollHorizontal.getIndex() <= 0)
        {
            segnalatoreSX.Play(true);
            return;
        }

        //update scrollbar
        if (scrollBar != null)
            scrollBar.value = scrollBar.value - (1 / (float)(scrollBar.numberOfSteps - 1));

        //fermo audio
        CMediaCard cMediaCard = scrollHorizontal.getCardActive().GetComponent<CMediaCard>();
        if (cMediaCard)
        {
            cMediaCard.StopAudio();
        }

        //scorrimento orizzontale
        scrollHorizontal.PreviousPage(null);
        
        //riproduco audio se card media
        cMediaCard = scrollHorizontal.getCardActive().GetComponent<CMediaCard>();
        if (cMediaCard)
        {
            cMediaCard.PlayAudio();
        }

    }

    //posiziona sulla riga indicata
    public void posVertical(int index)
    {
        int times;
        // Moves one row at a time so markers and row positions update as they do for a swipe; the
        // spring of each step is finished before the next one. An index out of range, or equal to
        // the current one, does nothing.
        if(index > indexVertical && index < list.Count)
        {
            times = index - indexVertical;
            for (int i = 0; i < times; i++)
            {
                spring = scrollVertical.GetComponent<SpringScrollView>();
                if (spring != null) spring.Finish();
                nextVertical();
            }
        }else if (index < indexVertical && index >= 0)
        {
            times = indexVertical - index;
            for (int i = 0; i < times; i++)
            {
                spring = scrollVertical.GetComponent<SpringScrollView>();
                if (spring != null) spring.Finish();
                prevVertical();
            }
        }
    }

    /**
     * interna per riga successiva
     */ 
    public void nextVertical()
    {
        // While the vertical pager's spring is enabled, the row change is ignored.
        if (spring == null)
            spring = scrollVertical.GetComponent<SpringScrollView>();

        if (spring == null || !spring.enabled)
        {//se lo spring è inattivo

            if (indexVertical < list.Count - 1)
            {
                indexVertical++; 

                changeColorSegnaposto(true); //true perché stiamo andando avanti

                // Read from the row being left. Its indexRowDown picks where the new row opens.
                Card card = scrollHorizontal.getCardActive(); //prendo la cardattiva 

                scrollHorizontal = list[indexVertical]; //setto il nuovo scorrimento

                if (card != null && card.getIndexRowDown() != 0)
                {
                    scrollHorizontal.gameObject.SetActive(true);

                    //metto al posto dell'attuale quella corretta
                    scrollHorizontal.MoveGrid(card.getIndexRowDown());
                }

                scrollVertical.NextPage(null); //avanzo riga

                resetScrollBar(); //resetto posizioni
                resetSelectorCard();
            }
            else
            {
                segnalatoreDOWN.Play(true);
            }
        }
    }

    /**
     * interna per riga precedente
     */
    public void prevVertical()
    {
        if (spring == null)
            spring = scrollVertical.GetComponent<SpringScrollView>();

        if (spring == null || !spring.enabled)
        {//se lo spring è inattivo
            if (indexVertical > 0)
            {
                indexVertical--;

                changeColorSegnaposto(false); //false perché stiamo andando indietro

                Card card = scrollHorizontal.getCardActive(); //prendo la cardattiva 

                scrollHorizontal = list[indexVertical]; //setto il nuovo scorrimento

                if (card != null && card.getIndexRowUp() != 0)
                {
                    //metto al posto dell'attuale quella corretta
                    scrollHorizontal.MoveGrid(card.getIndexRowUp());
                }

                scrollVertical.PreviousPage(null); //indietreggio riga

                resetScrollBar(); //reset delle posizioni
                resetSelectorCard();
            }
            else
            {
                segnalatoreUP.Play(true);
            }
        }
    }

    /**
     * mi cambia il colore del segnalatore in base alla riga attiva
     */ 
    private void changeColorSegnaposto(bool next)
    {
        
        // indexVertical must already be updated. The neighbour at -1 or +1 is the row just left.
        if (listSegnaposti.Count > 0)
        {   
            if (next)
            {   
                //un punto prima torna grigio
                listSegnaposti[indexVertical - 1].color = origin;

                listSegnaposti[indexVertical - 1].GetComponent<TweenScale>().PlayForward();
                //ed il punto attivo rosso
                listSegnaposti[indexVertical].color = Color.red;
                
                listSegnaposti[indexVertical].GetComponent<TweenScale>().PlayReverse();


            }else
            {
                //vedi sopra
                listSegnaposti[indexVertical + 1].color = origin;

               listSegnaposti[indexVertical + 1].GetComponent<TweenScale>().PlayForward();
                listSegnaposti[indexVertical].color = Color.red;
              
                listSegnaposti[indexVertical].GetComponent<TweenScale>().PlayReverse();
            }
        }
    }

    /**
     * resetto la scrollbar x il nuovo scroll utilizzato
     */ 
    private void resetScrollBar()
    {
        if (scrollBar != null)
        {
            // Steps equal the card count of the current row. Index 2 of 5 gives value 0.5 and
            // barSize 0.2. With a single card, value stays 0 so nothing is divided by zero.
            scrollBar.numberOfSteps = scrollHorizontal.getChildCount();

            if (scrollBar.numberOfSteps > 1)
                scrollBar.value = scrollHorizontal.getIndex() * (1 / (float)(scrollBar.numberOfSteps - 1));
            else
                scrollBar.value = 0f;

            scrollBar.barSize = 1 / (float)scrollBar.numberOfSteps;
        }
    }

    /**
     * posizione card
     */ 
    private void resetSelectorCard()
    {
        if (cardNumber != null)
        {
            int max = scrollHorizontal.getChildCount(); //recupero figli
            // The label shows a 1-based "3 / 5". Child 1 is the left arrow and child 2 the right
            // arrow. Each is red while a move that way is possible and white at the end.
            int app = scrollHorizontal.getIndex(); //corrispondente figlio attivo

            app++;

            //mostro numero in modo umano ed il max in modo umano
            cardNumber.transform.GetChild(0).GetComponent<UILabel>().text = app.ToString() + " / " + max.ToString();


            //indicazo le freccie a siniistra se posso andare indietro altrimenti white
            if (app > 1)
            {
                cardNumber.transform.GetChild(1).GetComponent<UISprite>().color = Color.red;
            }
            if (app == 1)
            {
                cardNumber.transform.GetChild(1).GetComponent<UISprite>().color = Color.white;
            }

            //indicazo le freccie a destra se posso andare avanti altrimenti white
            if (app < (max))
            {
                cardNumber.transform.GetChild(2).GetComponent<UISprite>().color = Color.red;
            }
            if (app == (max))
            {
                cardNumber.transform.GetChild(2).GetComponent<UISprite>().color = Color.white;
            }

        }
    }

    /**
     * freccia avanti
     */ 
    public void ArrowNextCard()
    {
        nextHorizontal();
        resetSelectorCard();
    }

    /**
     * freccia indietro
     */ 
    public void ArrowPreviousCard()
    {
        previousHorizontal();
        resetSelectorCard();
    }

    void AudioPause() { }

}
