using UnityEngine;

/// <summary>
/// Controller della vista di una matrice di carte.
/// </summary>
public class CMatrix : BaseController {

	/// <summary>
	/// Pagine verticali delle righe (figlio 0, per ControllerSwipeMatrice).
	/// </summary>
	public PageScrollView pageLevels;

	/// <summary>
	/// Il titolo va alla barra di navigazione quando la vista si mostra.
	/// </summary>
	public void SetInfo(string title) {
		GetComponent<ChangeTitleNavBar>().title = title;
		// una riga per passo
		pageLevels.factor_movement = 1f;
	}

	void Start() {
		pageLevels.setNumberElements(pageLevels.getChildCount());
	}
}
