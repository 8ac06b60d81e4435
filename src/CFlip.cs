using UnityEngine;

/// <summary>
/// Controller di una carta che si gira: i padri delle carte di fronte e di retro.
/// </summary>
public class CFlip : BaseController {

	public GameObject parentFront;

	public GameObject parentBack;
}
