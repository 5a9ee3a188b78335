/*
 * Keeps the camera trailing a target at an offset and lets a horizontal mouse swipe orbit that
 * offset around the target. Update records where a press started and, on release, rotates the
 * offset by 30 degrees. LateUpdate then eases toward the new point and aims at the target.
 */
using UnityEngine;

public class CameraFallow : MonoBehaviour
{
    public Transform target;
    public Vector3 offset;
    public float smoothSpeed = 0.125f;
    public Vector2 touchPosition;
    public float swipeResistance = 200f;
    private void LateUpdate()
    {
        Vector3 desiredPosition = target.position + offset;
        // Lerp covers smoothSpeed of the remaining gap each frame: 0.125 of a 10-unit gap moves
        // 1.25 units, so the camera slows as it nears the target.
        Vector3 smoothedPosition = Vector3.Lerp(transform.position, desiredPosition, smoothSpeed);
        transform.position = smoothedPosition;

        transform.LookAt(target);
    }

    void Update()
    {
        if(Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
        {
            touchPosition = Input.mousePosition;
        }
        if(Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1))
        {
            // Positive when the pointer moved left. For example, a press at x 500 and a release at
            // 200 gives 300, which passes the 200 resistance and calls SlideCamera(false).
            float swipeDiff = touchPosition.x - Input.mousePosition.x;

            if(Mathf.Abs( swipeDiff) > swipeResistance)
            {
                if (swipeDiff < 0)
                {
                    SlideCamera(true);
                }
                else
                {
                    SlideCamera(false);
                }
               
            }
        }

        
    }

    public void SlideCamera(bool left)
    {

        // Rotates the offset about the world Y axis, so the distance and height to the target stay
        // the same while the camera circles it.
        if (left)
            offset = Quaternion.Euler(0, 30, 0) * offset;
        else
            offset = Quaternion.Euler(0, -30, 0) * offset;
    }
}
