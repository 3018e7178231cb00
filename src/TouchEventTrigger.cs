using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Passes a GameObject's pointer events on to delegates that get the GameObject.
/// </summary>
public class TouchEventTrigger : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;
    public VoidDelegate onDown;
    public VoidDelegate onUp;
    public VoidDelegate onExit;

    /// <summary>
    /// Returns the object's trigger, adding one if it has none.
    /// </summary>
    public static TouchEventTrigger Get(GameObject go)
    {
        TouchEventTrigger tTrigger = go.GetComponent<TouchEventTrigger>();
        if (tTrigger == null)
        {
            tTrigger = go.AddComponent<TouchEventTrigger>();
        }

        return tTrigger;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null) onClick(gameObject);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null) onDown(gameObject);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null) onUp(gameObject);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (onExit != null) onExit(gameObject);
    }
}
