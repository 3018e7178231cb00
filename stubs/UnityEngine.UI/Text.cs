// Stand-in for UnityEngine.UI.Text (Unity uGUI): a Graphic holding a string. There is no font
// rendering: preferredWidth is an estimate from the characters and fontSize (full-width characters
// count one em, others half an em; rich-text tags are not counted).
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        private static readonly Regex s_Tags = new Regex("</?(b|i|size|color|material|quad)(=[^>]*)?>", RegexOptions.IgnoreCase);

        [SerializeField] protected string m_Text = string.Empty;
        [SerializeField] private int m_FontSize = 14;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }

        public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }

        /// <summary>Width in canvas pixels the text needs on one line per '\n'.</summary>
        public virtual float preferredWidth
        {
            get
            {
                string s = s_Tags.Replace(text ?? string.Empty, string.Empty);
                float best = 0f;
                foreach (string line in s.Split('\n'))
                {
                    float w = 0f;
                    foreach (char ch in line) w += ch >= 0x2E80 ? 1f : ch == ' ' ? 0.3f : 0.55f;
                    best = Math.Max(best, w * fontSize);
                }
                return best;
            }
        }
    }
}
