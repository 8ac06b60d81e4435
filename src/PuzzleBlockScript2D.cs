/*
 * Moves a puzzle block when the player flicks it. HandleFlick passes recognised flicks to
 * VerifyPosition, which swaps the block with its slot when the block rests on one of the board
 * positions and is close enough to the slot. The slot moves at once while the block springs to the
 * slot's old place. The move counter label is then increased and PuzzleGame is notified.
 */
using UnityEngine;
using LitJson;
using TouchScript.Gestures;

public class PuzzleBlockScript2D : MonoBehaviour
{
    // This script deals with user touch on the puzzle block. The user flicks this block and it goes
    // to its assigned slot on the board.
    public Transform slot;
    private float xTempTransf;
    private float yTempTransf;
    private float zTempTransf;
    private GameObject movesLabel;
    private int labelIncrement;
    private GameObject root;
    private float distanceConstant = 101f;


    public void OnEnable()
    {      
        // Both gestures feed the same handler; OnDisable removes the same two handlers, so
        // subscriptions stay paired with enable and disable.
        GetComponent<FlickGesture>().StateChanged += HandleFlick;
        GetComponent<TouchScript.Gestures.Simple.SimplePanGesture>().StateChanged += HandleFlick;

        Debug.Log("ENABLED");
    }

    public void OnDisable()
    {
        GetComponent<FlickGesture>().StateChanged -= HandleFlick;
        GetComponent<TouchScript.Gestures.Simple.SimplePanGesture>().StateChanged -= HandleFlick;
        Debug.Log("DISABLED");
    }

    private void Start()
    {
        movesLabel = GameObject.Find("MovesLabel");
        this.root = GameObject.Find("PuzzleGame");
        
    }

    public void VerifyPosition()
    {
        float distance = Vector3.Distance(this.transform.localPosition, this.slot.localPosition);

        Vector3[] slotPositions = this.root.GetComponent<PuzzleRootScript2D>().GetPositionArray();

        bool boolExist = false;

        // Reads indices 0 to 15, so GetPositionArray must return at least 16 positions; the block
        // counts as on the board when it is within 1 unit of any of them.
        for (int i = 0; i <= 15; i++)
        {
            float distanceFromSlot = Vector3.Distance(this.transform.localPosition, slotPositions[i]);

            if (distanceFromSlot >= 0f && distanceFromSlot <= 1f)
            {
                boolExist = true;
            }
        }


        // Example: a block at (0,0,0) with its slot at (100,0,0) gives a distance of 100, within
        // 101, so the slot jumps to (0,0,0) and the block springs to (100,0,0).
        if (distance <= this.distanceConstant && boolExist)
        {
            boolExist = false;
            // PuzzleGame gets StartTime before every counted move. The move label is then parsed
            // as an integer, so text that is not a number makes int.Parse throw.
            GameObject.Find("PuzzleGame").SendMessage("StartTime");

            // Label counter for movements
            labelIncrement = int.Parse(movesLabel.GetComponent<UILabel>().text);
            labelIncrement++;
            movesLabel.GetComponent<UILabel>().text = labelIncrement.ToString();

            // code used to swap objects with fixed target
            xTempTransf = this.transform.localPosition.x;
            yTempTransf = this.transform.localPosition.y;
            zTempTransf = this.transform.localPosition.z;

            Vector3 tempPosition = new Vector3(this.slot.localPosition.x, this.slot.localPosition.y, this.slot.localPosition.z);
            Vector3 pieceActualPos = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, this.transform.localPosition.z);

            this.slot.localPosition = new Vector3(xTempTransf, yTempTransf, zTempTransf);


            this.gameObject.GetComponent<SpringPosition>().target = tempPosition;
            gameObject.GetComponent<SpringPosition>().enabled = true;

            GameObject.Find("PuzzleGame").SendMessage("PieceMoveFirstTime");
        }
    }

    private void HandleFlick(object sender, TouchScript.Events.GestureStateChangeEventArgs e)
    {
        Debug.Log("HANDLE");

        if (e.State == FlickGesture.GestureState.Recognized)
        {           
            float xVector;

            // Pan gesture events also arrive here but fail this type check, so only flicks with a
            // non-zero horizontal component move the block.
            if (sender.GetType().Equals(typeof(FlickGesture)))
            {
                FlickGesture gesture = sender as FlickGesture;
                xVector = gesture.ScreenFlickVector.x;

                Debug.Log(xVector);

                if (xVector != 0f)
                {
                    this.VerifyPosition();
                }
            }
               
        }
    }
}
