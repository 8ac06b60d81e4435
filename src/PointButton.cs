/*
 * Opens the point screen named after this button when it is clicked. If the Points object has no
 * child of that name yet, the screen is created through CreateEpisode. The button is then marked
 * by turning its first child's sprite red.
 */
using UnityEngine;

public class PointButton : MonoBehaviour {

	private GameObject listPoints;
	private NavigationViewScena nav;
	private SpringScrollView spring;
	private string name;
	private bool canPlay = true;
	private PageScrollView page;
	private UITweener tween;
	private Color clickedColor = Color.red;
	private CreateEpisode createEpisode;

	void Start () {
		page = NGUITools.FindInParents<PageScrollView>(transform.parent.gameObject);
		tween = NGUITools.FindInParents<UITweener>(transform.parent.gameObject);
		listPoints = GameObject.FindGameObjectWithTag ("Points");
		if (!listPoints) {Debug.LogError ("Non è stato trovato l'oggetto Points");}
		nav = GameObject.FindGameObjectWithTag("NavigationView").GetComponent<NavigationViewScena>();
		name = gameObject.name;
		createEpisode = GameObject.FindGameObjectWithTag("Generator").GetComponent<CreateEpisode> ();
	}

	void OnClick () {
		// ritorna se lo slide è abilitato
		canPlay = true;
		if (spring == null) { spring = GetComponent<SpringScrollView>(); }
		// A click is ignored while this object's SpringScrollView or the tweener found in a parent
		// is enabled; canPlay is reset first so that an earlier refusal does not carry over.
		if (spring != null && spring.enabled == true) { canPlay = false; }
		if (canPlay && tween.enabled == true) { canPlay = false; }
		if (canPlay) {
			// se il punto è già stato creato lo ritorna altrimenti lo crea
			Transform t = listPoints.transform.Find (name);
			// The lookup is repeated after CreatePoint, so the new child must carry exactly this
			// name or t stays null.
			if (t == null) {
				GameObject g;
				Debug.Log ("Non è stato trovato il riferimento dell'oggetto " + name);
				createEpisode.CreatePoint(name);
				t = listPoints.transform.Find (name);
				g = t.gameObject;
				nav.PushDisableView (g);
				gameObject.transform.GetChild(0).GetComponent<UISprite>().color = clickedColor;
			} else {
				GameObject g;
				g = t.gameObject;
				nav.PushDisableView (g);
				gameObject.transform.GetChild(0).GetComponent<UISprite>().color = clickedColor;
			}
		}
	}
	
}
