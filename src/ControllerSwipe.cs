using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TouchScript.Gestures;
using TouchScript.Events;


public class ControllerSwipe : MonoBehaviour {
	// oggetti che servono a verificare se la pagina scelta è la più vicina al centro dello schermo
	// se è prima o l'ultima allora si reimposta al centro dello schermo
	private List<PageScrollView> list;
	
	// oggetto che contiene dei trigger e listener
	private GameObject listeners;
	
	/// <summary>
	/// The navigation view.
	/// </summary>
	public GameObject navigationView;
	
	private NavigationViewScena nav;
	
	private bool vertical = false;
	
	public bool playAutomatic = true;
	
	/// <summary>
	/// Le frame da visualizzare
	/// </summary>
	private int current = 0;
	
	/// <summary>
	/// Tempo di visualizzazione di ogni pagina. Se 0, la pagina non scorrerà automaticamente
	/// lo valori dell'array sono listati cosi' come sono stati creati su Eclipse
	/// </summary>
	public float[] sleep;
	
	/// <summary>
	/// Titoli da visualizzare vegnono ricavati da file xml e passati all'array titles
	/// </summary>
	public string[] titles;
	
	/// <summary>
	/// Brevi descrizioni da visualizzare, descrizione.xml, vengono passati all'array description
	/// </summary>
	public string[] descriptions;
	
	/// <summary>
	/// Sovrapposizione di frame sovrapposti che permettono di animare il frame di sfondo
	/// </summary>
	public Texture2D[] overlayers;
	
	/// <summary>
	/// Audio associato alla frame, quando scorre la frame parte l'audio associato ad essa
	/// </summary>
	public AudioClip[] sounds;
	
	/// <summary>
	/// Musica di sottofondo, viene chiamato il controlle ControllerMusic per creare il clip audio
	/// </summary>
	public AudioClip pipedMusic;
	
	public GameObject[] helpers;
	
	private bool _isPlaying = false;
	
	public bool IsPlaying {
		get {
			return _isPlaying;
		}
		set {
			_isPlaying = value;
		}
	}
	
	private GameObject textButton;

	// boolean based on framesvisited
	private bool[] framesVisited;
	
	public UIPlayTween segnalatoreSX;
	public UIPlayTween segnalatoreDX;
	
	private Audio refSourceAudio;
	private UIRoot root;
	
	public Level mainLevel;
	
	private ControllerEpisode controllerEpisode;

	public void Awake () {
		listeners = GameObject.FindGameObjectWithTag ("Listeners");
		root = GameObject.FindGameObjectWithTag("UIRoot").GetComponent<UIRoot>();
	}
	
	public void Init () {
		// inizializza la la lista da prendere la lunghezza dell'array
		list = new List<PageScrollView>();
		// prende tutti i figli di questo oggetto
		// per ogni figlio vuol dire dunque prendere tutti i trigger
		foreach(Transform child in transform) {
			//child is your child transform
			PageScrollView script;
			script = child.GetComponent<PageScrollView>();
			script.setNumberElements(sleep.Length);
			list.Add(script);
		}
		vertical = false;
		controllerEpisode = NGUITools.FindInParents<ControllerEpisode>(this.gameObject);
	}

	public void OnEnable () {
		GetComponent<FlickGesture>().StateChanged += HandleFlick;
		_isPlaying = false;
		if (nav) {
			updateNavBar ();	
		}
		root.audio.volume = 0.5f;
	}

	public void OnDisable () {
		GetComponent<FlickGesture>().StateChanged -= HandleFlick;
	}
	
	// Use this for initialization
	void Start () {
		Init ();
		nav = GameObject.FindGameObjectWithTag("NavigationView").GetComponent<NavigationViewScena>();
		nav.init ();
		nav.setPlayAutomatic (playAutomatic);
		updateNavBar ();
		IsPlaying = true;
		StartCoroutine(playEpisode());
		
		// se c'è una musica associta alla scena fa partire il clip
		if (pipedMusic != null) {
			root.audio.clip = pipedMusic;
			root.audio.playOnAwake = true;
			root.audio.Play();
		}
	}
	
	// fa partire l'episodio, questo alla fine d'ogni episodio
	IEnumerator playEpisode() {
		yield return new WaitForSeconds(1);
		IsPlaying = false;
	}
	
	
	public void disable () {
		gameObject.SetActive (false);
	}

	public void active () {
		gameObject.SetActive (true);
	}
	
	private void HandleFlick (object sender, GestureStateChangeEventArgs e) {
        if (e.State == Gesture.GestureState.Recognized) {
			var gesture = sender as FlickGesture;
			Vector2 dir = gesture.ScreenFlickVector;
			Vector2 res = Vector2.zero;
			
			// X = left / right		Y = up / down
			if ( dir.x < 0 && dir.y > 0 ) {
				float absx = Mathf.Abs( dir.x );
				if ( absx > dir.y ) {
					res.x = 1;
				} else {
					res.y = 1;
				}
			} else if ( dir.x > 0 && dir.y < 0 ) {
				float absy = Mathf.Abs( dir.y );
				if ( absy > dir.x ) {
					res.y = -1;
				} else {
					res.x = -1;
				}
			} else if ( dir.x < 0 || dir.y < 0 ) {
				if ( dir.x < dir.y && dir.x != 0 ) {
					res.x = 1;
				} else {
					res.y = -1;
				}
			} else {
				if ( dir.x > dir.y && dir.x != 0 ) {
					res.x = -1;
				} else {
					res.y = 1;
				}
			}
			
			
			if ( res.x == 1 && !IsPlaying ) {
				next();
			} else if ( res.x == -1 && !IsPlaying ) {
				prev();
			} else if ( res.y == -1 ) {
				next_vertical();
			} else if ( res.y == 1 ) {
				prev_vertical();
			}
    	}
	}
	
	// aggiorna la barra di navigazione
	public void updateNavBar () {
		nav.setTitle(titles[current]);
		nav.setDescription(descriptions[current]);
		nav.setOverlay(overlayers[current]);
		nav.refreshHeightTweenDescription();
		nav.setSourceSound(sounds[current]);
	}
	
	// va alla pagina succesiva verticale, alcune scene hanno frame con delle immagni verticali da vedere
	// lo swipe orizzontale non vieni permesso
	// su alcune scene c'è una freccettina in basso a sx che vi indica se ci si può scorrere le frame
	// verso il basso oppure no
	public void next_vertical () {
		foreach (PageScrollView script in list) {
			script.NextPageVertical();
		}
	}
	public void prev_vertical () {
		foreach (PageScrollView script in list) {
			script.PrevPageVertical();
		}
	}
	
	// va alla pagina successiva, è spesso invocato in automatico in base al tempo indicato all'array sleep
	// ogni elemento di sleep è associato ad un episodio che vi è all'interno della scena
	// se esso è 0 bisogna che l'utente interagisca con frame affinché scorra, se invece esso possiede un valore
	// la frame scorre in automatico
	public void next () {
		SwipeTime script = GetComponent<SwipeTime>();
		if (script != null) {
			Destroy (script);
		}
		
		// se c'è ancora delle frame va avanti
		if (current < sleep.Length - 1) {
			current ++;
			// cicla tutti i trigger di una pagina
			foreach (PageScrollView page in list) {
				page.NextPage();
			}
			
			initSwipeAutomatico(true);
			
			
			// aggiorna la navbar
			updateNavBar();
			
			
			nav.GetComponent<NavMachine>().swipeLeft();
		}
		else {
			// se c'è il controller dell'episodio, al passaggio dell'ultima frame va all'episodio successivo
			if ( controllerEpisode != null ) {
				controllerEpisode.NextStory();
			}
		}
		if ( controllerEpisode != null ) {
			controllerEpisode.OnSwipeLeft();
		}
	}
	
	private void disableObjs (GameObject[] objs) {
		for (int i=0; i<objs.Length; i++) {
			objs[i].SetActive(false);
		}
		
	}
	
	public void stopSwipe () {
		_isPlaying = true;
	}
	
	public void prev () {
		SwipeTime script = GetComponent<SwipeTime>();
		if (script != null) {
			Destroy (script);
		}
		
		// se la frame attuale è maggiore di 0 allora si scorre alla frame precedente
		if (current > 0) {
			foreach (PageScrollView page in list) {
				page.PreviousPage();
			}
			current --;
			
			initSwipeAutomatico(false);
			updateNavBar();
			
			
			nav.GetComponent<NavMachine>().swipeRight();
		}
		else {
			if ( controllerEpisode != null ) {
				controllerEpisode.PrevStory();
			}
		}
		if ( controllerEpisode != null ) {
			controllerEpisode.OnSwipeRight();
		}
	}
	
	/// <summary>
	/// In base al tempo indicato in sleep attiva lo scorrimento automatico delle frame
	/// </summary>
	/// <param name='directionForward'>
	/// true se l'animazione va in avanti parte di sinistra
	/// </param>
	public void initSwipeAutomatico (bool directionForward) {
		// impostazione dello scorrimento automatico delle frame
		if (sleep[current] != 0) {
			SwipeTime.Create(gameObject, this, sleep[current], directionForward);
		}
	}
	
	/// <summary>
	/// Return the number of frames
	/// </summary>
	public int FrameNumber () {
		return titles.Length;
	}
	
	private void ActivateWarningBorder (int type) {
		if (type == 0) {
			segnalatoreSX.Play(true);
		} else {
			segnalatoreDX.Play(true);
		}
	}
}
