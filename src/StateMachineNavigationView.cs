/*
 * Each time it is enabled, it looks up the NavigationView on the object tagged NavigationView.
 */
using UnityEngine;

public class StateMachineNavigationView : MonoBehaviour
{

    private NavigationView nav;

    void OnEnable()
    {
        nav = GameObject.FindGameObjectWithTag("NavigationView").GetComponent<NavigationView>();
    }

}
