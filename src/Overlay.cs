using UnityEngine;

[RequireComponent(typeof(TweenPosition))]
[RequireComponent(typeof(UIWidget))]

/// <summary>
/// Componente che gestisce l'overlay dell'immagine a tutto schermo.
/// Può svolgere animazione in avanti e indietro
/// </summary>
public class Overlay : MonoBehaviour
{
    public float duration = 2f;
    public AnimationCurve animForw;
    public AnimationCurve animRev;
    public UIWidget button;

    private Vector3 startPos;
    private TweenPosition tweenPos;
    private float offsetHeight;
    private float ratio = 1.99f;
    private UITexture texture;
    private EventDelegate callbackRefreshImage;
    EventDelegate callbackReset;
    private bool active;
    private Texture2D image;
    private UIRoot root;


    [HideInInspector]
    public Texture2D Image
    {
        get
        {
            return image;
        }
        set
        {
            image = value;
            if (Active)
            {
                // While the overlay is shown, the texture swap waits until the tween finishes, so
                // the picture does not change while it slides.
                callbackRefreshImage = new EventDelegate(this, "refreshImage");
                tweenPos.AddOnFinished(callbackRefreshImage);

            }
            else
            {
                refreshImage();
            }

            // The button is usable only when there is an image to show.
            if (image == null)
                button.enabled = false;
            else
                button.enabled = true;
        }

    }

    public bool Active
    {
        get
        {
            return active;
        }

        set
        {
            active = value;
            if (active)
            {
                // Red (212, 0, 0) marks the overlay as open. White marks it as closed.
                button.color = new Color(212f / 255f, 0, 0);
            }
            else
            {
                button.color = Color.white;
            }
        }
    }
    /// <summary>
    /// Metodo di inizializzazione di default
    /// </summary>
    void Awake()
    {
        // Needs an object tagged "UIRoot". It must be found before getWidth is used.
        root = GameObject.FindGameObjectWithTag("UIRoot").GetComponent<UIRoot>();

        tweenPos = GetComponent<TweenPosition>();
        tweenPos.enabled = false;

        //Calcolo l'offset dell'altezza considerando le proporzioni 
        //dell'immagine e le barre di navigazione 
        offsetHeight = getWidth() / ratio / 2 - 53;

        //Setto le caratteristiche della texture
        texture = GetComponent<UITexture>();
        // The height comes from the width through the 1.99 ratio. For example, 1990 units wide
        // gives 1000 high.
        texture.SetDimensions((int)getWidth(), 0);
        texture.aspectRatio = ratio;
        texture.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;

        //Calcolo posizione iniziale componente
        startPos = new Vector3(0, (getHeight() / 2) + texture.height / 2, 0);

    }
    void Start()
    {
        ResetTween();
    }

    void Update()
    {
    }

    /// <summary>
    /// Metodo che mostra o nasconde il bottone
    /// </summary>
    public void showButton(bool active)
    {
        if (active)
        {
            button.enabled = true;
        }
        else
        {
            button.enabled = false;
        }
    }

    /// <summary>
    /// Metodo che resetta il tween con i parametri iniziali
    /// </summary>
    void ResetTween()
    {
        // Restores the forward curve and the full duration after a reverse run. The reset callback
        // is removed so it runs only once.
        transform.localPosition = startPos;
        tweenPos.from = startPos;
        tweenPos.duration = duration;
        tweenPos.animationCurve = animForw;
        tweenPos.RemoveOnFinished(callbackReset);
    }


    /// <summary>
    /// Metodo richiamato dal bottone
    /// </summary>
    public void Play()
    {
        // Closing from an idle tween switches to the fast reverse curve. Active must flip before
        // Toggle runs.
        if (!tweenPos.enabled)
        {
            if (Active)
            {
                ChangeAnim();
            }
        }
        Active = !Active;
        tweenPos.Toggle();
    }
    public void PlayForward()
    {
        tweenPos.PlayForward();
    }
    public void PlayReverse()
    {
        tweenPos.PlayReverse();
    }

    private void ChangeAnim()
    {
        tweenPos.animationCurve = animRev;
        // Closing is three times faster than opening. For example, 2 s becomes about 0.67 s.
        tweenPos.duration = duration / 3f;
        callbackReset = new EventDelegate(this, "ResetTween");
        tweenPos.AddOnFinished(callbackReset);
    }

    /// <summary>
    /// Metodo richiamato dai bottoni della barra di nav per nascondere l'immagine
    /// </summary>
    public void Hidden()
    {
        // Does nothing when the overlay is already hidden.
        if (Active)
        {
            Active = false;
            ChangeAnim();
            PlayReverse();
        }

    }

    /// <summary>
    /// Metodo chiamato per cambiare l'immagine
    /// </summary>
    void refreshImage()
    {
        texture.mainTexture = image;

        tweenPos.RemoveOnFinished(callbackRefreshImage);
    }

    private float getWidth()
    {
        // Converts screen pixels to UIRoot units. For example, with activeHeight 1080 on a
        // 1280x720 screen, 1280 * 1.5 = 1920.
        float height_ratio = (float)root.activeHeight / Screen.height;
        return Mathf.Ceil(NGUITools.screenSize.x * height_ratio);
    }

    private float getHeight()
    {
        // Converts screen pixels to UIRoot units, as getWidth does: this gives activeHeight.
        float height_ratio = (float)root.activeHeight / Screen.height;
        return Mathf.Ceil(Screen.height * height_ratio);
    }
}
