// Stand-in for UnityEngine.UI.Scrollbar and Slider (Unity uGUI): a value kept in 0..1 whose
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
        private ScrollEvent m_OnValueChanged = new ScrollEvent();

        /// <summary>Position of the handle, 0..1.</summary>
        public float value { get { return m_Value; } set { Set(value); } }
        public ScrollEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        private void Set(float input)
        {
            float v = Math.Clamp(input, 0f, 1f);
            if (v == m_Value) return;
            m_Value = v;
            m_OnValueChanged.Invoke(v);
        }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }

        [SerializeField] private float m_Value;
        private SliderEvent m_OnValueChanged = new SliderEvent();

        /// <summary>Clamped to 0..1 (the default range; no slider sets another).</summary>
        public float value { get { return m_Value; } set { Set(value); } }
        public SliderEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        private void Set(float input)
        {
            float v = Math.Clamp(input, 0f, 1f);
            if (v == m_Value) return;
            m_Value = v;
            m_OnValueChanged.Invoke(v);
        }
    }
}
