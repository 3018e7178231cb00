/*
 * Relays EventSystem pointer-down and drag begin, move and end events on this object to public
 * Action fields, so another script can subscribe by assignment; each event does nothing while its
 * field is null.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class PointerEventHandler : MonoBehaviour, IDragHandler, IEventSystemHandler, IBeginDragHandler, IEndDragHandler, IPointerDownHandler
{
    public Action<PointerEventData> MyPointerDownHandler;

    public Action<PointerEventData> MyBeginDrag;

    public Action<PointerEventData> MyDrag;

    public Action<PointerEventData> MyEndDrag;
    public void OnBeginDrag(PointerEventData eventData)
    {
        MyBeginDrag?.Invoke(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        MyDrag?.Invoke(eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        MyEndDrag?.Invoke(eventData);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        MyPointerDownHandler?.Invoke(eventData);
    }
}
