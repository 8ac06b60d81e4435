using UnityEngine;
using ca.NorsaVik.CoverFlow;

public class CCoverflow : BaseController {

	/// <summary>
	/// Passa al FlowView la vista di una copertina (inviato da BCoverflow con SendMessage).
	/// </summary>
	public void AddReferenceViewCover(GameObject view) {
		GetComponent<FlowView>().AddView(view);
	}
}
