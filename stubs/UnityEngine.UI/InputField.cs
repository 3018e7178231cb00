// Stand-in for UnityEngine.UI.InputField (Unity uGUI): the text, onValueChanged (fired when text
// changes through the setter) and onEndEdit.
// The optional textComponent shows the text and the placeholder is enabled while it is empty.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>
    /// Keeps the text, mirrors it into textComponent and the placeholder, and fires onValueChanged
    /// on real changes; unlike Unity, nothing here takes typing, so onEndEdit is never invoked and
    /// no character limit or validation applies.
    /// </summary>
    public class InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }

        [SerializeField] private string m_Text = string.Empty;
        [SerializeField] private Text m_TextComponent;
        [SerializeField] private Graphic m_Placeholder;
        private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        private SubmitEvent m_OnEndEdit = new SubmitEvent();

        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
        public Text textComponent { get { return m_TextComponent; } set { m_TextComponent = value; UpdateLabel(); } }
        public Graphic placeholder { get { return m_Placeholder; } set { m_Placeholder = value; UpdateLabel(); } }
        public string text { get { return m_Text; } set { SetText(value); } }

        private void SetText(string value)
        {
            value = value ?? string.Empty;
            if (m_Text == value) return;
            m_Text = value;
            UpdateLabel();
            m_OnValueChanged.Invoke(m_Text);
        }

        private void UpdateLabel()
        {
            if (m_TextComponent != null) m_TextComponent.text = m_Text;
            if (m_Placeholder != null) m_Placeholder.enabled = m_Text.Length == 0;
        }
    }
}
