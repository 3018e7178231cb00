// Stand-in for UnityEngine.UI.Graphic, VertexHelper and CanvasUpdate (Unity uGUI):
// UI state only, no renderer. Rebuild(PreRender) runs OnPopulateMesh (a quad over the RectTransform's
// rect by default) as the canvas does; nothing keeps or draws the mesh it builds.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public enum CanvasUpdate { PreRender = 3 }

    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] protected Material m_Material;
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private bool m_RaycastTarget = true;

        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
        public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
        public virtual Material material { get { return m_Material; } set { m_Material = value; } }
        public RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }

        /// <summary>Runs OnPopulateMesh at the PreRender stage, as the canvas does before drawing (the mesh is not kept).</summary>
        public virtual void Rebuild(CanvasUpdate update)
        {
            if (update != CanvasUpdate.PreRender) return;
            OnPopulateMesh(new VertexHelper());
        }

        public virtual void SetNativeSize() { }

        /// <summary>Fills vh with one quad covering the rect, in the graphic's color.</summary>
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            var rt = rectTransform;
            if (rt == null) return;
            Rect r = rt.rect;
            Color32 c32 = color;
            float x0 = r.x, y0 = r.y, x1 = r.x + r.width, y1 = r.y + r.height;
            vh.AddVert(Vert(x0, y0, c32, 0, 0));
            vh.AddVert(Vert(x0, y1, c32, 0, 1));
            vh.AddVert(Vert(x1, y1, c32, 1, 1));
            vh.AddVert(Vert(x1, y0, c32, 1, 0));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }

        private static UIVertex Vert(float x, float y, Color32 c, float u, float v)
        {
            return new UIVertex { position = new Vector3(x, y, 0f), normal = new Vector3(0f, 0f, -1f), tangent = new Vector4(1f, 0f, 0f, -1f),
                color = c, uv0 = new Vector4(u, v, 0f, 0f) };
        }
    }

    /// <summary>Vertices and triangle indices of a graphic's mesh.</summary>
    public class VertexHelper : IDisposable
    {
        private readonly List<UIVertex> m_Verts = new List<UIVertex>();
        private readonly List<int> m_Indices = new List<int>();

        public void Clear() { m_Verts.Clear(); m_Indices.Clear(); }
        public void AddVert(UIVertex v) { m_Verts.Add(v); }
        public void AddTriangle(int idx0, int idx1, int idx2) { m_Indices.Add(idx0); m_Indices.Add(idx1); m_Indices.Add(idx2); }

        /// <summary>Appends a triangle list (three vertices per triangle).</summary>
        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            if (verts == null) return;
            foreach (var v in verts) { m_Indices.Add(m_Verts.Count); m_Verts.Add(v); }
        }

        /// <summary>Replaces stream's contents with the mesh as a triangle list.</summary>
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            if (stream == null) return;
            stream.Clear();
            foreach (int i in m_Indices) stream.Add(m_Verts[i]);
        }

        public void Dispose() { Clear(); }
    }
}
