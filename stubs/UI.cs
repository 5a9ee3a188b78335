// Stand-in for the Unity engine: UI, event system, camera, animator, navigation and attributes.
using System;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class SerializeField : Attribute
    {
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    public class Camera : Component
    {
    }

    // Keeps the last trigger set, for the host to read.
    public class Animator : Component
    {
        public string lastTrigger { get; private set; }

        public void SetTrigger(string name) => lastTrigger = name;
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta, pivot, anchoredPosition;
    }

    // For a screen-space canvas: the point relative to the rectangle's pivot.
    public static class RectTransformUtility
    {
        /// <summary>
        /// Here the camera argument is ignored and the result is always true. Unity's version casts
        /// the point through the camera onto the rectangle's plane, undoes its rotation and scale,
        /// and returns false when that plane is not hit.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = new Vector2(screenPoint.x - rect.position.x, screenPoint.y - rect.position.y);
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public float fillAmount = 1;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }

    public class Scrollbar : Component
    {
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
        public Camera pressEventCamera;
    }

    public interface IDragHandler { void OnDrag(PointerEventData eventData); }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }

    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Component
    {
        public Vector3 destination;
    }
}

// Only so that the usings of LookAtTargetController compile.
namespace UnityEngine.Assertions { public static class Assert { } }
namespace UnityEngine.Assertions.Comparers { public class FloatComparer { } }
