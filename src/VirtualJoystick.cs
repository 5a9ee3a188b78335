/*
 * Turns pointer drags on a background image into a direction stored in the static InputDirection,
 * with X from horizontal and Z from vertical movement, and moves the knob image to match. A press
 * is handled as a drag, and a release recenters both the value and the knob.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class VirtualJoystick : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler
{
    public Image bgImg;
    public Image jsImg;
    public static Vector3 InputDirection { set; get; }

    void Start()
    {
        bgImg = GetComponent<Image>();
        // Index 1 because GetComponentsInChildren lists this object's own Image first, so the knob
        // must be the first Image found among the children.
        jsImg = GetComponentsInChildren<Image>()[1];
        InputDirection = Vector3.zero;
    }
    public virtual void OnDrag(PointerEventData ped)
    {
        Vector2 localPoint = Vector2.zero;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(bgImg.rectTransform, ped.position, ped.pressEventCamera, out localPoint))
        {
            localPoint.x = localPoint.x / bgImg.rectTransform.sizeDelta.x;
            localPoint.y = localPoint.y / bgImg.rectTransform.sizeDelta.y;

            // Maps the normalized point to -1..1: with pivot 0 the point runs 0 to 1, so a touch
            // at 0.75 of the width gives 0.5; with pivot 1 it runs -1 to 0 and is shifted up
            // instead.
            float x = (bgImg.rectTransform.pivot.x == 1) ? localPoint.x * 2 + 1 : localPoint.x * 2 - 1;
            float y = (bgImg.rectTransform.pivot.y == 1) ? localPoint.y * 2 + 1 : localPoint.y * 2 - 1;
            InputDirection = new Vector3(x, 0, y);
            // Clamped to length 1, so dragging toward a corner or past the edge still yields at
            // most a unit direction.
            InputDirection = (InputDirection.magnitude > 1) ? InputDirection.normalized : InputDirection;

            //움직이는 조이스틱
            jsImg.rectTransform.anchoredPosition = new Vector3(InputDirection.x * (bgImg.rectTransform.sizeDelta.x / 3), InputDirection.z * (bgImg.rectTransform.sizeDelta.y / 3));
        }
    }
    public virtual void OnPointerDown(PointerEventData ped)
    {
        OnDrag(ped);
    }
    public virtual void OnPointerUp(PointerEventData ped)
    {
        InputDirection = Vector3.zero;
        jsImg.rectTransform.anchoredPosition = Vector3.zero;
    }
}
