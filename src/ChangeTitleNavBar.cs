using UnityEngine;


/// <summary>
/// Classe che si occupa di caricare il titolo singolo oggetto
/// </summary>
public class ChangeTitleNavBar : MonoBehaviour
{
    public string title;
    public string description;
	public AudioClip audio;
    private NavigationView nav;

    public bool alwaysActiveSound = true;

	/// <summary>
    /// Proprieta che si occupa di gestire il titolo
	/// </summary>
	public string Title
	{
		get
		{
			return title;
		}
		set
		{
			title = value;
            nav.setTitle(value);
		}
	}

    /// <summary>
    /// Proprieta che si occupa di gestire la descrizione
    /// </summary>
    public string Description
    {
        get
        {
            return description;
        }
        set
        {
            description = value;

            nav.setDescription(value);
        }
    }
	/// <summary>
    /// Proprieta che si occupa di gestire l'audio
	/// </summary>
	public AudioClip Audio
	{
		get
		{
			return audio;
		}
		set
		{
			audio = value;

            // The clip reaches nav only when alwaysActiveSound is false.
            if (!alwaysActiveSound)
                nav.setSourceSound(audio);
		}
	}
   
	/// <summary>
    /// Metodo default mi mette l'oggetto non visibilie
	/// </summary>
	void Awake()
	{
		// Starts hidden, so OnEnable and Start run only when the view is first shown.
		gameObject.SetActive (false);
	}
    /// <summary>
    /// Metodo di default che richiama il metodo init
    /// </summary>
	void Start()
	{
		init ();
	}

    /// <summary>
    ///  Metodo init di default che si occupa di recuperare l'oggetto nav
    /// </summary>
	private void init()
	{
		nav = GameObject.FindGameObjectWithTag ("NavigationView").GetComponent<NavigationView> ();

	   if (nav == null)
	   {
	   	Debug.LogError ("Navigationview non trovata");
	   }
	}

	/// <summary>
	/// metodo richiamato quando viene riattivato l'oggetto
	/// </summary>
	void OnEnable(){
        // OnEnable runs before Start, so nav must be found here first.
        if (!nav)
            init();
			// Every activation pushes this view's texts to nav. Audio comes after Description, so
			// the sound button shown by setSourceSound wins over the hide from an empty
			// description.
			Description = description;
			Title = title;
			Audio = audio;
    }
}
