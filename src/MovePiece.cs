/*
 * Makes a puzzle piece that can be dragged and locked. A click marks it "pickedup", and Update
 * then moves it to the cursor. Releasing the PlacePiece key over a trigger whose object has the
 * same name snaps the piece there and locks it. Every piece shares the static count
 * unLockedPieces, and each lock sends right, or Win at zero, to the object named Completed.
 * Releasing the key over a trigger with a different name while the piece is held sends ohNo
 * instead.
 */
using UnityEngine;

public class MovePiece : MonoBehaviour
{
    public Animator ohNoAnim;
    /// <summary>
    /// Each piece's Start sets this to 5 and each lock subtracts one, so Win is sent on the fifth
    /// lock, when the count goes from 1 to 0.
    /// </summary>
    public static int unLockedPieces;
    public KeyCode PlacePiece;
    public string pieceStatus = "idle";
    bool placeKeyUp;

    void Start()
    {
        unLockedPieces = 5;
        //ohNo
        ohNoAnim = GetComponent<Animator>();

    }

    void Update()
    {
        // OnMouseDown clears this latch, so only a release since the latest pick-up can lock the
        // piece.
        placeKeyUp |= Input.GetKeyUp(PlacePiece);
        if (pieceStatus == "pickedup")
        {
            Vector2 mousePosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            // Assigning to a Vector2 drops z, so the piece is placed at z 0.
            Vector2 ObjPosition = Camera.main.ScreenToWorldPoint(mousePosition);
            transform.position = ObjPosition;
        }
    }

    /// <summary>
    /// Runs each physics step while the piece overlaps a slot. A frame may have no step, so the lock
    /// also reads the key release that Update keeps.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        //Congratulation
        if (other.gameObject.name == gameObject.name && (placeKeyUp || Input.GetKeyUp(PlacePiece)))
        {
            // Disabling both colliders stops further trigger calls for this piece, so it is
            // counted only once.
            other.GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<BoxCollider2D>().enabled = false;
            transform.position = other.gameObject.transform.position;
            transform.localScale = other.gameObject.transform.localScale;
            pieceStatus = "locked";
            unLockedPieces--;
            ohNoAnim.SetBool("False", false);
            ohNoAnim.SetBool("False2", false);

            if (unLockedPieces == 4)
            {
                GameObject.Find("Completed").SendMessage("right");
                ohNoAnim.SetBool("False", false);
            }
            if (unLockedPieces == 3)
            {
                GameObject.Find("Completed").SendMessage("right");
                ohNoAnim.SetBool("False", false);
            }
            if (unLockedPieces == 2)
            {
                GameObject.Find("Completed").SendMessage("right");
                ohNoAnim.SetBool("False", false);
            }
            if (unLockedPieces == 1)
            {
                GameObject.Find("Completed").SendMessage("right");
                ohNoAnim.SetBool("False", false);
            }
            if (unLockedPieces == 0)
            {
                GameObject.Find("Completed").SendMessage("Win");
                ohNoAnim.SetBool("False", false);
            }
        }

        //ohNo
        if (other.gameObject.name != gameObject.name && Input.GetKeyUp(PlacePiece) && pieceStatus == "pickedup" )
        {
            ohNoAnim.SetBool("False", true);
            GameObject.Find("Completed").SendMessage("ohNo");
        }
        else ohNoAnim.SetBool("False2", false);
    }

    private void OnMouseDown()
    {
        pieceStatus = "pickedup";
        placeKeyUp = false;
        //ohNo
        ohNoAnim.SetBool("False2", true);
    }

    private void OnMouseUp()
    {
        // If the mouse is released before the key, the piece is idle and the ohNo branch cannot
        // fire, but a matching slot still locks it.
        pieceStatus = "idle";
    }
}
