using UnityEngine;
using ca.NorsaVik.CoverFlow;

public class CCoverflow : BaseController {

	bool started;

	void Start() {
		started = true;
	}

	/// <summary>
	/// Quando il coverflow torna visibile (pop della preview) riattiva i bottoni Credits e Guida.
	/// </summary>
	void OnEnable() {
		if (!started) return;
		NavigationView nav = GameObject.FindGameObjectWithTag("NavigationView").GetComponent<NavigationView>();
		nav.activateCreditsButton();
		nav.activeGuidaButton(true);
	}

	/// <summary>
	/// Passa al FlowView la vista di una copertina (inviato da BCoverflow con SendMessage).
	/// </summary>
	public void AddReferenceViewCover(GameObject view) {
		GetComponent<FlowView>().AddView(view);
	}
}
