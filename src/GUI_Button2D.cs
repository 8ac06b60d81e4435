/*
 * A puzzle control button: Start picks a role from the object's name, and OnMouseUp sends the
 * matching message to the object named PuzzleGame.
 */
using UnityEngine;

using System;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;
using LitJson;
using TouchScript.Gestures;

public class GUI_Button2D : MonoBehaviour
{
    private const int MERGE_BUTTON = 0;
    private const int SHUFFLE_BUTTON = 1;
    private const int ORIGINAL_BUTTON = 2;
    private const int NUMBERS_BUTTON = 3;
    private int buttonType = 99;


    // Use this for initialization
    void Start()
    {  
        // The first match wins, so a name containing both Merge and Shuffle acts as Merge; a name
        // with none of the four keeps 99 and only logs when clicked.
        if (gameObject.name.Contains("Merge"))
        {
            buttonType = MERGE_BUTTON;
        }
        else
        if (gameObject.name.Contains("Shuffle"))
        {
            buttonType = SHUFFLE_BUTTON;
        }
        else
        if (gameObject.name.Contains("Original"))
        {
            buttonType = ORIGINAL_BUTTON;
        }
        else
        if (gameObject.name.Contains("Numbers"))
        {
            buttonType = NUMBERS_BUTTON;
        }
    }

    public void OnMouseUp()
    {
        switch (buttonType)
        {
            case MERGE_BUTTON:
                GameObject.Find("PuzzleGame").SendMessage("MergeCubes");
                break;
            case SHUFFLE_BUTTON:
                GameObject.Find("PuzzleGame").SendMessage("ShuffleBlocks");
                // GameObject.Find returns only active objects, so this check passes over a message
                // that is already hidden.
                if (GameObject.Find("FinalMessage") != null)
                    GameObject.Find ("FinalMessage").SetActive (false);
                break;
            case ORIGINAL_BUTTON:
                GameObject.Find("PuzzleGame").SendMessage("ShowHideOriginal");
                break;
            case NUMBERS_BUTTON:
                GameObject.Find("PuzzleGame").SendMessage("ShowHideNumbers");
                break;
            default:
                Debug.Log("Bottone non riconosciuto");
                break;
        }
    }

    /// <summary>
    /// Time.time does not advance within one frame, so the loop body runs once and the method
    /// returns true.
    /// </summary>
    private bool StopUserInteraction()
    {
        float startTime = Time.time;
        float currentTime = 0f;
        bool isReady = false;

        do
        {
            currentTime = Time.time;
            isReady = true;
        } while (currentTime < startTime);

        return isReady;
    }
}
