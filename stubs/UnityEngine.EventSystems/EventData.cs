// Stand-in for UnityEngine.EventSystems (Unity uGUI): UIBehaviour, EventSystem, the event data classes
// and the pointer/drag handler interfaces. There is no input module or raycaster: the host builds a
// PointerEventData and delivers it with ExecuteEvents.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    /// <summary>Base of the UI components. Start is the only message method it declares (XButton overrides it).</summary>
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Start() { }

        public virtual bool IsActive() { return isActiveAndEnabled; }
    }

    /// <summary>Only the type of the event data constructors' parameter; nothing uses an instance.</summary>
    public class EventSystem : UIBehaviour { }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    /// <summary>A press of the left button (the only one there is).</summary>
    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

        /// <summary>Current pointer position in screen pixels (origin bottom-left).</summary>
        public Vector2 position { get; set; }
        /// <summary>Pointer movement since the last event, in screen pixels.</summary>
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
    }

    public interface IEventSystemHandler { }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
}
