// Stand-in for UnityEngine.UI.Scrollbar and Slider (Unity uGUI): a value kept in range whose
// onValueChanged fires when the value actually changes.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Scrollbar : Selectable
    {
        [Serializable] public class ScrollEvent : UnityEvent<float> { }

        [SerializeField] private float m_Value;
        [SerializeField] private float m_Size = 0.2f;
        private ScrollEvent m_OnValueChanged = new ScrollEvent();

        /// <summary>Position of the handle, 0..1.</summary>
        public float value { get { return m_Value; } set { Set(value, true); } }
        public float size { get { return m_Size; } set { m_Size = Math.Clamp(value, 0f, 1f); } }
        public ScrollEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        private void Set(float input, bool sendCallback)
        {
            float v = Math.Clamp(input, 0f, 1f);
            if (v == m_Value) return;
            m_Value = v;
            if (sendCallback) m_OnValueChanged.Invoke(v);
        }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }

        [SerializeField] private float m_MinValue;
        [SerializeField] private float m_MaxValue = 1f;
        [SerializeField] private bool m_WholeNumbers;
        [SerializeField] private float m_Value;
        private SliderEvent m_OnValueChanged = new SliderEvent();

        /// <summary>Clamped to minValue..maxValue, rounded when wholeNumbers.</summary>
        public float value { get { return m_WholeNumbers ? MathF.Round(m_Value) : m_Value; } set { Set(value, true); } }
        public SliderEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        private void Set(float input, bool sendCallback)
        {
            float lo = Math.Min(m_MinValue, m_MaxValue), hi = Math.Max(m_MinValue, m_MaxValue);
            float v = Math.Clamp(input, lo, hi);
            if (m_WholeNumbers) v = MathF.Round(v);
            if (v == m_Value) return;
            m_Value = v;
            if (sendCallback) m_OnValueChanged.Invoke(v);
        }
    }
}
