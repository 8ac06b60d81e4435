using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Componente che gestisce le azioni del bottone di play / replay.
/// Il componente richiamato dal script ChangeTitleNav (serve anche a gestire pop e push)
/// Utilizzato dal bottone play/repaly
/// </summary>
///

[RequireComponent(typeof(UIPlayTween))]
public class NavigationView : MonoBehaviour
{
    public enum Days
    {
        Sat,
        Sun,
        Mon,
        Tue,
        Wed,
        Thu,
        Fri
    };

    public string titoloIniziale = "LABORATORI DIDATTICI";
    /// <summary>
    /// Stack of pushed views. The last element is the visible top view and the first is the root.
    /// </summary>
    protected List<GameObject> list = new List<GameObject>();
    /// <summary>
    /// -1 means no push or pop has happened yet.
    /// </summary>
    protected float lastTimeOperation = -1;
    /// <summary>
    /// Minimum gap in seconds between push and pop, so quick repeated taps are ignored.
    /// </summary>
    protected float countdown = 0.2f;

    protected UIPlayTween tweenHeader;
    public GameObject backButton;
    public GameObject soundButton;
    public GameObject textButton;
    public GameObject creditsButton;
    public GameObject guidaButton;
    public ButtonCreditsStory creditsStoryButton;

    public GameObject action;
    protected AudioSource audioSource;
    public UILabel title;
    public GameObject description;
    protected UILabel descriptionLabel;
    public UIWidget header;
    public GameObject boxDescription;

    public Overlay overlay;

    protected bool blockPop = false;
    public bool isActiveTextButton = false;

    protected UIPlayTween playTweenNav;
    protected TweenPosition descriptionTweenPosition;
    protected UIWidget descriptionUIWidget;
    protected bool playAutomatic;
    private bool audioStopped;
    private bool textShowed;
    public bool credits;
    private bool soundButtonPressed;
    /// <summary>
    /// Narration starts 1.5 s after a play request.
    /// </summary>
    private float delayPlay = 1.5f;
    private AudioTextBehaviour audioTextManager;
    private AudioSource audioSourceRoot;


    private EventDelegate tmpCallback;
    void Start()
    {
        // Without a "UIRoot" object, audioSourceRoot stays null and the background sound methods
        // cannot be used.
        GameObject navRoot = GameObject.FindGameObjectWithTag("UIRoot");
        if (navRoot)
        {
            audioSourceRoot = navRoot.GetComponent<AudioSource>();
            Debug.Log(audioSourceRoot);
        }

        this.playTweenNav = GetComponent<UIPlayTween>();
        this.audioSource = GetComponent<AudioSource>();

        // The header must be the first child and must carry a UIPlayTween.
        GameObject header = this.transform.GetChild(0).gameObject;
        this.tweenHeader = header.GetComponent<UIPlayTween>();

        this.descriptionTweenPosition = description.GetComponent<TweenPosition>();
        this.descriptionUIWidget = description.GetComponent<UIWidget>();
        this.descriptionLabel = description.GetComponent<UILabel>();

        refreshHeightTweenDescription();

        this.setTitle(titoloIniziale);

        // In credits mode the back button shows from the start.
        if (this.credits)
        {
            this.toogleActiveButtons (true);
        }
        else
        {
            this.toogleActiveButtons(false);
        }

    }

    /// <summary>
    /// metodo di inizializzazione chiamato esternamente	
    /// </summary>
    public void init()
    {
        // Guarded by playTweenNav, so it runs once and lets Push work before Start. playTweenNav
        // must be set before refreshHeightTweenDescription, which calls init again, or the calls
        // would recurse.
        if (!playTweenNav)
        {
            this.playTweenNav = GetComponent<UIPlayTween>();
            this.audioSource = GetComponent<AudioSource>();

            GameObject header = this.transform.GetChild(0).gameObject;
            this.tweenHeader = header.GetComponent<UIPlayTween>();

            this.descriptionTweenPosition = description.GetComponent<TweenPosition>();
            this.descriptionUIWidget = description.GetComponent<UIWidget>();
            this.descriptionLabel = description.GetComponent<UILabel>();

            refreshHeightTweenDescription();
        }
    }

    void OnEnable()
    {
        this.audioTextManager = this.gameObject.GetComponent<AudioTextBehaviour>();
    }

    /// <summary>
    /// Metodo che nasconde la descrizione
    /// </summary>
    /// <param name="callback">aggiunge un meotodo di callback</param>
    public void ShowHideDescription(bool activate ,EventDelegate callback =null)
    {
        
            
            // Nothing happens while the description text is null or empty.
            if (this.descriptionLabel.text != null && this.descriptionLabel.text.Length > 0)
            {
                if (activate)
                {
                    descriptionTweenPosition.PlayForward();
                    this.textShowed = true;
                    this.changeStatusColorTextButton(true);
                }
                else
                {   

                    // A hide with a callback keeps it in tmpCallback. A hide without one removes
                    // the last kept callback so it does not fire again.
                    if (callback != null)
                    {
                        descriptionTweenPosition.AddOnFinished(callback);
                        this.tmpCallback = callback;
                    }
                    else
                        descriptionTweenPosition.RemoveOnFinished(this.tmpCallback);

          
                    descriptionTweenPosition.PlayReverse();

                    this.textShowed = false;
                    this.changeStatusColorTextButton(false);
                }
            }
        
    }

    public void ShwitchDescription()
    {
        // Only flips the state and the button colour, then tells audioTextManager. No tween runs
        // here. audioTextManager is set in OnEnable.
        if (this.textShowed)
        {
            this.textShowed = false ;
            this.changeStatusColorTextButton(false);
            this.audioTextManager.AudioTextTouched(AudioTextBehaviour.TypeAudioText.HIDE_DESCRIPTION);

        }
        else
        {
            this.textShowed = true;
            this.changeStatusColorTextButton(true);
            this.audioTextManager.AudioTextTouched(AudioTextBehaviour.TypeAudioText.SHOW_DESCRIPTION);
        }
    }

    public bool IsDescriptionShowed()
    {
        return this.textShowed;
    }

    /// <summary>
    /// Metodo che setta il titolo nella Navigation Bar
    /// </summary>
    /// <param name="value">titolo</param>
    public void setTitle(string value)
    {
        title.text = value;
    }
    /// <summary>
    /// metodo che abilita il bottone dell'azione da eseguire
    /// </summary>
    public void activeAction()
    {
        action.SetActive(true);
    }
    /// <summary>
    /// metodo che disabilita il bottone dell'azione
    /// </summary>
    public void disableAction()
    {
        action.SetActive(false);
    }
    /// <summary>
    /// metodo che attiva il suono
    /// </summary>
    public void activeSoundButton()
    {
        changeStatusColorSoundButton(false);
        soundButton.SetActive(true);
    }

    public void disableCreditsButton()
    {
        creditsButton.SetActive(false);
    }

    public void activateCreditsButton()
    {
        this.creditsButton.SetActive(true);
    }

    /// <summary>
    /// metodo che disabilita il suono
    /// </summary>
    public void disableSoundButton()
    {
        soundButton.SetActive(false);
    }
    /// <summary>
    /// metodo che attiva il bottone della descrizione
    /// </summary>
    public void activeTextButton()
    {
        textButton.SetActive(true);
    }

    public void activeGuidaButton(bool active)
    {
        guidaButton.SetActive(active);
    }

    /// <summary>
    /// metodo che disabilita il bottone descrizione
    /// </summary>
    public void disableTextButton()
    {
        textButton.SetActive(false);
    }

    public void setCreditsStory()
    {

    }


    /// <summary>
    /// metodo che permette di settare la descrizione
    /// </summary>
    /// <param name="value">stringa da visualizzare nell'area di descrizione</param>
    public void setDescription(string value)
    {
        // The text button goes back to white on every new description.
        this.changeStatusColorTextButton(false);
        if (value != null && value.Length > 0)
        {
            activeTextButton();
            descriptionLabel.text = value;
        }
        else
        {
            // With no description, both the text button and the sound button are hidden.
            disableTextButton();
            disableSoundButton();
			descriptionLabel.text = null;
        }
    }
    /// <summary>
    /// metodo che permette di settare l'audio
    /// </summary>
    /// <param name="audio">audio da associare</param>
    public void setSourceSound(AudioClip audio)
    {
        // Shows the sound button first. A null clip below hides it again.
        activeSoundButton();
        if (audio != null)
        {
            // Clips are compared by name. A clip with the same name is not reassigned or
            // restarted, and with autoplay on only the button turns red.
            if (audioSource.clip == null ||
                (audioSource.clip != null && audioSource.clip.name != audio.name))
            {
                audioSource.clip = audio;
                if (playAutomatic)
                    playAudio(true);
            }
            else
            {
                if (playAutomatic)
                    changeStatusColorSoundButton(true);
            }
        }
        else
        {
            stopAudio();
            // senza clip il passo resta muto: il clip precedente non va riprodotto
            audioSource.clip = null;
            disableSoundButton();
        }
    }
    /// <summary>
    /// metodo che permette di settare l'immagine
    /// </summary>
    /// <param name="image">immagine da associare</param>
    public void setOverlay(Texture2D image)
    {
        if (image != null)
        {
            overlay.showButton(true);
            overlay.Image = image;
        }
        else
        {
            overlay.showButton(false);
        }
    }

    public void setPlayAutomatic(bool value)
    {
        playAutomatic = value;
    }

    /// <summary>
    /// metodo per attivare o disattivare l'audio
    /// </summary>
    /// <param name="play">se true fa partire l'audio, se false si ferma</param>
    public void playAudio(bool play)
    {
        if (play)
        {
            if (!audioSource.isPlaying)
            {

                audioSource.PlayDelayed(this.delayPlay);
                audioStopped = false;
                changeStatusColorSoundButton(true);
            }
        }
        else
        {
            stopAudio();
        }
    }

    public void playAudio()
    {
        // Toggles: starts the clip after the delay if it is not playing, otherwise stops it.
        if (!audioSource.isPlaying)
        {
            audioSource.PlayDelayed(this.delayPlay);
               
            audioStopped = false;
            changeStatusColorSoundButton(true);
        }
        else
        {
            this.stopAudio();
        }
    }

    public void pauseAudio()
    {
        if (audioSource != null)
        {
            if (audioSource.isPlaying)
            {
                audioSource.Pause();
            }
        }

    }

    public void resumeAudio()
    {
        if (audioSource != null)
        {
            // time > 0 means paused rather than stopped, because stopAudio resets time to 0.
            if (audioSource.time > 0)
            {
                audioSource.PlayDelayed(this.delayPlay);
            }
        }
    }

    public void stopAudio()
    {
        audioSource.Stop();
        // Resetting time keeps resumeAudio from restarting a stopped clip.
        audioSource.time = 0;
        changeStatusColorSoundButton(false);
        audioStopped = true;
    }
    /// <summary>
    /// metodo che si occupa della gestione dinamica dell'altezza dell'animazione nel quale viene rappresentata la descrizione
    /// o pop da tale box
    /// </summary>
    public void refreshHeightTweenDescription()
    {
        this.init();
        // The description must be active for its tween to run.
        description.SetActive(true);

        // Setto la posizione iniziale del Descriptor
        Vector3 pos = new Vector3(description.transform.localPosition.x, descriptionUIWidget.height + 50, 0);
        description.transform.localPosition = pos;
        descriptionTweenPosition.from = pos;

        // Setto la posizione finale del Descriptor
        descriptionTweenPosition.to = new Vector3(description.transform.localPosition.x, -header.height - 10, 0);
		// Rewinds only when the tween is running forward.
		if (descriptionTweenPosition.direction == AnimationOrTween.Direction.Forward)
            descriptionTweenPosition.ResetToBeginning();

        // Faccio partire l'animazione 
        descriptionTweenPosition.PlayForward();
        descriptionTweenPosition.PlayReverse();
    }

    /// <summary>
    /// Metodo che esegue i pusch delle viste senza fare la disable di quelle precedenti	
    /// </summary>
    /// <param name="obj">vista che si vole aggiungere	</param>
    public void PushNoDisableView(GameObject obj)
    {
        this.Push(obj, false);
    }
    /// <summary>
    /// metodo per effetuare push con disabilitazione delle viste precedenti	
    /// </summary>
    /// <param name="obj">vista da aggiungere</param>
    public void PushDisableView(GameObject obj)
    {
        this.Push(obj, true);
    }

    public void Push_CreatePrefab_DisableView(string  obj, GameObject parent)
    {
       
    }

    /// <summary>
    /// Metodo che gestisce i push
    /// </summary>
    /// <param name="obj">oggetto da aggiungere nuova scena</param>
    /// <param name="disable">se true disabilita le viste precedenti visibili</param>
    /// <param name="createPrefab">crea un prefab dell'oggetto</param>
    /// <param name="parent">parente in cui viene aggiunto il prefab</param>
    public void Push(GameObject obj, bool disable = false, bool createPrefab = false, GameObject parent = null)
    {
        this.init();

        // Ignored within countdown seconds of the last push or pop. The -1 check lets the first
        // push through.
        if (Time.time - lastTimeOperation > countdown || lastTimeOperation == -1)
        {
            // blockPop makes any Pop during the push a no-op.
            blockPop = true;
            lastTimeOperation = Time.time;
            if (disable)
            {
                // With disable set, every view in the stack is deactivated, not only the top one.
                if (list.Count != 0)
                {
                    GameObject topObj = this.Top();

                    for (int i = 0; i < list.Count; i++)
                    {
                        list[i].SetActive(false);
                    }
                }
            }

            // The first view pushed becomes the root. It plays no tween and does not show the back
            // button.
            if (list.Count > 0)
            {
                if (!createPrefab)
                {
                    playTweenNav.tweenTarget = obj;
                    playTweenNav.Play(true);
                    toogleActiveButtons(true);
                }
                else
                {
                    // With createPrefab, a copy is added under parent, and the stack stores the copy.
                    GameObject tmp = NGUITools.AddChild(parent, obj);
                    tmp.SetActive(true);
                    obj = tmp;
                   
                }
            }

            list.Add(obj);
			this.activationNavBar ();
            refreshHeightTweenDescription();

            blockPop = false;

        }
    }

    /// <summary>
    /// metodo che gestisce il pop da una scena
    /// </summary>
    public void Pop()
    {

        // Throttled like Push and skipped while a push is running.
        if (Time.time - lastTimeOperation > this.countdown && !blockPop)
        {
            lastTimeOperation = Time.time;
            // Slides the description away before the view changes.
            refreshHeightTweenDescription();
            // The root view is never popped.
            if (list.Count > 1)
            {
                GameObject objTmp = Top();
                Debug.Log("POP" + objTmp.name);
                objTmp.SetActive(false);
                objTmp = null;

                list.RemoveAt(list.Count - 1);
                objTmp = Top();
                objTmp.SetActive(true);

                activationNavBar();
            }

            // Back at the root, outside credits mode, the back button is hidden and the first
            // title comes back.
            if (list.Count == 1 && !credits)
            {
                toogleActiveButtons(false);
                setTitle(this.titoloIniziale);

            }

        }
    }

    protected GameObject Top()
    {
        // The list must not be empty. Index -1 throws.
        return list[list.Count - 1];
    }

    /// <summary>
    /// metodo che gestisce l'attivazione della nav bar
    /// </summary>
    public void activationNavBar()
    {
        // The header tween plays only when a view sits above the root.
        if (list.Count > 1)
        {
            tweenHeader.Play(true);
        }
    }
    /// <summary>
    /// metodo che gestisce l'attivazione del bottone di back
    /// </summary>
    /// <param name="active">se true attiva bottone di back altrimenti lo disattiva</param>
    public void toogleActiveButtons(bool active)
    {
        backButton.SetActive(active);
    }

    /// <summary>
    /// Metodo che rende rossa l'icona del suo se lo status è true altrimenti la rende nera
    /// </summary>
    /// <param name="status">se true rossa se false nera</param>
    public void changeStatusColorSoundButton(bool status)
    {
        if (status == true)
        {
            this.soundButton.GetComponent<UIWidget>().color = new Color(212f / 255f, 0, 0);
            // The flag is inverted: red (playing) sets it false, white sets it true.
            this.soundButtonPressed = false;
        }
        else
        {
            this.soundButton.GetComponent<UIWidget>().color = Color.white;
            this.soundButtonPressed = true;
        }
    }
    /// <summary>
    /// Metodo che agisce sulla variabile controllo del suono in Navigation View
    /// </summary>
    /// <returns>se true il bottone del suono non è premuto</returns>
    public bool IsSoundButtonPressed()
    {
        return this.soundButtonPressed;
    }

    /// <summary>
    /// Metodo che gestisce il colore del suono se rosso o nero
    /// </summary>
    /// <param name="status">se è true il colore è rosso se no è bianco</param>
    public void changeStatusColorTextButton(bool status)
    {
        if (status == true)
        {
            this.textButton.GetComponent<UIWidget>().color = new Color(212f / 255f, 0, 0);
            this.isActiveTextButton = true;
        }
        else
        {
            this.textButton.GetComponent<UIWidget>().color = Color.white;
            this.isActiveTextButton = false;

        }

    }

    public void toogleTextButtonColor()
    {
        changeStatusColorTextButton(!isActiveTextButton);
       
    }

    /// <summary>
    /// Metodo che viene utilizzato dal Box Descrizione che agisce sulla variabile di controllo
    /// IsActiveTextButton
    /// </summary>
    /// <returns>se true il bottone del descrittore non è premuto</returns>
    public bool IsActiveTextButton()
    {

        return this.isActiveTextButton;
    }

    /// <summary>
    /// Metodo che configura la view del bottone credits story
    /// </summary>
    /// <param name="view">view da visualizzare sul tasto premuto</param>
    public void setViewButtonCreditsStory(GameObject view)
    {
        this.creditsStoryButton.view = view;
        this.activeButtonCreditsStory(true);
    }

    /// <summary>
    /// Metodo che configura l'attivazione del tasto credits story
    /// </summary>
    /// <param name="value">se è true lo attiva se è false		</param>
    public void activeButtonCreditsStory(bool value)
    {
        this.creditsStoryButton.gameObject.SetActive(value);
    }

    /// <summary>
    /// Metodo richiamato per ricaricare la schermata home quando viene premuto il pul
    /// </summary>
    public void LoadScena()
    {
        // Loads the scene at build index 0.
        Application.LoadLevel(0);
    }

    public void showOverlay(bool direction)
    {
        if (direction)
            overlay.PlayForward();
        else
            overlay.PlayReverse();
    }

    public void playSoundBackground()
    {
        // Needs a "UIRoot" object with an AudioSource found in Start.
        this.audioSourceRoot.Play();
    }
    public void stopSoundBackground()
    {
        this.audioSourceRoot.Stop();
    }
}
