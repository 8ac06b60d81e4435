/*
 * Common base type for the view controllers, with no members of its own.
 */
using UnityEngine;

public abstract class BaseController : MonoBehaviour, IController {

}
