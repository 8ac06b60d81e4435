using UnityEngine;

/// <summary>
/// Controller di un livello della storia (PageScrollView dei suoi container).
/// </summary>
public class CLevel : BaseController {

	public void SetInfo(Level level) {
		PageScrollView page = GetComponent<PageScrollView>();
		page.depth = level.Depth;
		// il livello principale scorre di un container per passo, se il container non consuma il passo
		if (NGUITools.FindInParents<ControllerSwipe>(gameObject).mainLevel == level) {
			page.level_principal = true;
			page.factor_movement = 1f;
		}
	}
}
