// Stand-in for UnityEngine.UI.ScrollRect (Unity uGUI): dragging moves content.anchoredPosition by the
// pointer's movement since the drag began (screen pixels converted to the content's parent units
// through the canvas mapping: 750 screen px = 10 world units); horizontal/vertical lock the axes.
// While dragging, velocity follows the content's movement per frame; after the drag, inertia keeps
// it moving and decelerating until StopMovement. Movement is clamped: the content's bounds always cover
// the ScrollRect's own rect (the view), during a drag and after whatever else moved it (LateUpdate).
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        [SerializeField] private RectTransform m_Content;
        [SerializeField] private bool m_Horizontal = true;
        [SerializeField] private bool m_Vertical = true;
        private const float DecelerationRate = 0.135f;   // the share of the velocity left after one second

        [NonSerialized] private Vector2 m_Velocity, m_PointerStart, m_ContentStart, m_PrevPosition;
        [NonSerialized] private bool m_Dragging;

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
        /// <summary>Content speed in its parent's units per second.</summary>
        public Vector2 velocity { get { return m_Velocity; } set { m_Velocity = value; } }

        public virtual void StopMovement() { m_Velocity = Vector2.zero; }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (!IsActive() || m_Content == null) return;
            m_PointerStart = eventData.position;
            m_ContentStart = m_Content.anchoredPosition;
            m_PrevPosition = m_ContentStart;
            m_Velocity = Vector2.zero;
            m_Dragging = true;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || !IsActive() || m_Content == null) return;
            Vector2 moved = eventData.position - m_PointerStart;
            Vector2 scale = ParentUnitsPerPixel();
            SetContentAnchoredPosition(new Vector2(m_ContentStart.x + moved.x * scale.x, m_ContentStart.y + moved.y * scale.y));
        }

        public virtual void OnEndDrag(PointerEventData eventData) { m_Dragging = false; }

        protected virtual void SetContentAnchoredPosition(Vector2 position)
        {
            Vector2 cur = m_Content.anchoredPosition;
            if (!m_Horizontal) position.x = cur.x;
            if (!m_Vertical) position.y = cur.y;
            position += CalculateOffset(position - cur);
            if (position != cur) m_Content.anchoredPosition = position;
        }

        // The move that brings the content, moved by delta, back to cover the view along the scrolled axes.
        private Vector2 CalculateOffset(Vector2 delta)
        {
            var view = (RectTransform)transform;
            Rect r = m_Content.rect, v = view.rect;
            Vector3 min = view.InverseTransformPoint(m_Content.TransformPoint(new Vector3(r.x, r.y, 0f))) + (Vector3)delta;
            Vector3 max = view.InverseTransformPoint(m_Content.TransformPoint(new Vector3(r.x + r.width, r.y + r.height, 0f))) + (Vector3)delta;
            return new Vector2(m_Horizontal ? Offset(min.x, max.x, v.x, v.x + v.width) : 0f, m_Vertical ? Offset(min.y, max.y, v.y, v.y + v.height) : 0f);
        }

        private static float Offset(float min, float max, float viewMin, float viewMax) { return min > viewMin ? viewMin - min : max < viewMax ? viewMax - max : 0f; }

        // Screen px -> world units (orthographic size 5 over the screen height) -> content parent units.
        private Vector2 ParentUnitsPerPixel()
        {
            float worldPerPixel = 10f / Screen.height;
            Transform parent = m_Content.parent;
            Vector3 s = parent != null ? parent.lossyScale : new Vector3(1f, 1f, 1f);
            return new Vector2(s.x != 0f ? worldPerPixel / s.x : 0f, s.y != 0f ? worldPerPixel / s.y : 0f);
        }

        private void LateUpdate()
        {
            if (m_Content == null) return;
            float dt = Time.unscaledDeltaTime;
            if (dt <= 0f) return;
            Vector2 pos = m_Content.anchoredPosition;
            if (!m_Dragging)
            {
                float k = MathF.Pow(DecelerationRate, dt);
                m_Velocity = new Vector2(Decay(m_Velocity.x * k), Decay(m_Velocity.y * k));
                SetContentAnchoredPosition(new Vector2(pos.x + m_Velocity.x * dt, pos.y + m_Velocity.y * dt));
            }
            else
            {
                Vector2 now = m_Content.anchoredPosition;
                float t = Math.Min(1f, dt * 10f);
                m_Velocity = new Vector2(m_Velocity.x + ((now.x - m_PrevPosition.x) / dt - m_Velocity.x) * t,
                                         m_Velocity.y + ((now.y - m_PrevPosition.y) / dt - m_Velocity.y) * t);
            }
            m_PrevPosition = m_Content.anchoredPosition;
        }

        private static float Decay(float v) { return Math.Abs(v) < 1f ? 0f : v; }
    }
}
