using UnityEngine;

/// <summary>
/// Controller di una riga della matrice (PageScrollView orizzontale delle carte).
/// </summary>
public class CLevelMatrix : BaseController {

	private PageScrollView page;

	/// <param name="factor">Carte percorse a ogni passo.</param>
	/// <param name="depth">Profondita' della carta che entra.</param>
	public void SetInfo(float factor, int depth) {
		page = GetComponent<PageScrollView>();
		page.factor_movement = factor;
		page.depth = depth;
	}

	void Start() {
		// una pagina per carta
		page.setNumberElements(page.getChildCount());
	}
}
