/*
 * Passes touches on as clicks. For each touch that began this frame, it casts a 3D physics ray
 * from the main camera and sends OnMouseDown to the object hit.
 */
using UnityEngine;

public class OnTouchDown : MonoBehaviour
{
    void Update()
    {
        RaycastHit Hit;

        for (int i = 0; i < Input.touchCount; ++i)
            if (Input.GetTouch(i).phase.Equals(TouchPhase.Began))
            {
                // Construct a ray from the current touch coordinates
                if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.GetTouch(i).position), out Hit))
                    Hit.transform.gameObject.SendMessage("OnMouseDown");
            }
    }
}
