// Stand-in for UnityEngine.UI.Image (Unity uGUI): a Graphic showing a Sprite. No renderer: it keeps the
// sprite and sizes its RectTransform to the sprite's pixel size on SetNativeSize.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        [SerializeField] private Sprite m_Sprite;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }

        /// <summary>Sizes the rect to the sprite's pixels. A blank placeholder sprite (no size) leaves the rect as it is.</summary>
        public override void SetNativeSize()
        {
            var rt = rectTransform;
            if (m_Sprite == null || rt == null) return;
            Rect r = m_Sprite.rect;
            if (r.width <= 0f || r.height <= 0f) return;
            rt.anchorMax = rt.anchorMin;
            rt.sizeDelta = new Vector2(r.width, r.height);
        }
    }
}
