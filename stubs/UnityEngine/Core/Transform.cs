// Stand-in for UnityEngine.Transform (Unity engine): the 3D hierarchy with local/world position, rotation
// (quaternions, Z-X-Y Euler angles as Unity) and scale, directions, matrices, parenting and child lookup.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform m_Parent;
        [NonSerialized] internal readonly List<Transform> m_Children = new List<Transform>();
        internal Vector3 m_LocalPosition;
        internal Quaternion m_LocalRotation = new Quaternion(0f, 0f, 0f, 1f);
        internal Vector3 m_LocalScale = new Vector3(1f, 1f, 1f);

        internal virtual Vector3 GetLocalPosition() => m_LocalPosition;
        internal virtual void SetLocalPosition(Vector3 v) => m_LocalPosition = v;

        public Vector3 localPosition { get => GetLocalPosition(); set => SetLocalPosition(value); }
        public Quaternion localRotation { get => m_LocalRotation; set => m_LocalRotation = value; }
        public Vector3 localScale { get => m_LocalScale; set => m_LocalScale = value; }
        public Vector3 localEulerAngles { get => TfMath.ToEuler(m_LocalRotation); set => m_LocalRotation = TfMath.Euler(value); }

        public Vector3 position
        {
            get => m_Parent == null ? GetLocalPosition() : m_Parent.TransformPoint(GetLocalPosition());
            set => SetLocalPosition(m_Parent == null ? value : m_Parent.InverseTransformPoint(value));
        }

        public Quaternion rotation
        {
            get => m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation;
            set => m_LocalRotation = m_Parent == null ? value : TfMath.Inv(m_Parent.rotation) * value;
        }

        public Vector3 eulerAngles { get => TfMath.ToEuler(rotation); set => rotation = TfMath.Euler(value); }
        public Vector3 lossyScale => m_Parent == null ? m_LocalScale : TfMath.Scale(m_Parent.lossyScale, m_LocalScale);
        public Vector3 right => TfMath.Rotate(rotation, new Vector3(1f, 0f, 0f));
        public Vector3 up => TfMath.Rotate(rotation, new Vector3(0f, 1f, 0f));
        public Vector3 forward => TfMath.Rotate(rotation, new Vector3(0f, 0f, 1f));

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 q = GetLocalPosition() + TfMath.Rotate(m_LocalRotation, TfMath.Scale(m_LocalScale, p));
            return m_Parent == null ? q : m_Parent.TransformPoint(q);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 q = m_Parent == null ? p : m_Parent.InverseTransformPoint(p);
            return TfMath.Div(TfMath.Rotate(TfMath.Inv(m_LocalRotation), q - GetLocalPosition()), m_LocalScale);
        }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                Matrix4x4 m = TfMath.TRS(GetLocalPosition(), m_LocalRotation, m_LocalScale);
                return m_Parent == null ? m : m_Parent.localToWorldMatrix * m;
            }
        }

        public Matrix4x4 worldToLocalMatrix
        {
            get
            {
                Matrix4x4 m = TfMath.InverseTRS(GetLocalPosition(), m_LocalRotation, m_LocalScale);
                return m_Parent == null ? m : m * m_Parent.worldToLocalMatrix;
            }
        }

        public Transform parent { get => m_Parent; set => SetParent(value); }
        public int childCount => m_Children.Count;
        public Transform GetChild(int index) => m_Children[index];
        /// <summary>
        /// Enumerates a copy of the child list taken when the loop starts, so reparenting or adding
        /// children inside a foreach still visits each original child once. Unity's enumerator
        /// reads childCount and GetChild by index as it goes, so it can skip children moved away
        /// during the loop.
        /// </summary>
        public IEnumerator GetEnumerator() => m_Children.ToArray().GetEnumerator();

        public bool IsChildOf(Transform p)
        {
            for (Transform t = this; t != null; t = t.m_Parent) if (ReferenceEquals(t, p)) return true;
            return false;
        }

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, m_Parent)) return;
            if (p != null && p.IsChildOf(this)) throw new InvalidOperationException("Cannot make " + name + " a child of its own descendant " + p.name);
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            bool was = m_GameObject.activeInHierarchy;
            Detach();
            Attach(p);
            if (worldPositionStays)
            {
                rotation = wr;
                m_LocalScale = p == null ? ws : TfMath.Div(ws, p.lossyScale);
                position = wp;
            }
            m_GameObject.ActiveChanged(was);
        }

        internal void Detach()
        {
            if (m_Parent != null) m_Parent.m_Children.Remove(this);
            else EngineHost.s_Roots.Remove(m_GameObject);
            m_Parent = null;
        }

        internal void Attach(Transform p)
        {
            m_Parent = p;
            if (p != null) p.m_Children.Add(this);
            else if (m_GameObject.m_InScene && !m_GameObject.m_Destroyed) EngineHost.s_Roots.Add(m_GameObject);
        }

        // "a" = the direct child named a (active or not); "a/b/c" walks a path.
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (Transform c in t.m_Children) if (c.m_GameObject.m_Name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public int GetSiblingIndex() => m_Parent != null ? m_Parent.m_Children.IndexOf(this) : Math.Max(0, EngineHost.s_Roots.IndexOf(m_GameObject));

        public void SetSiblingIndex(int index)
        {
            if (m_Parent != null) MoveTo(m_Parent.m_Children, this, index);
            else if (EngineHost.s_Roots.Contains(m_GameObject)) MoveTo(EngineHost.s_Roots, m_GameObject, index);
        }

        static void MoveTo<T>(List<T> list, T item, int index)
        {
            list.Remove(item);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), item);
        }

    }

    // Quaternion / matrix helpers the hierarchy needs (kept here so the transform math is self-contained).
    internal static class TfMath
    {
        public static Quaternion Inv(Quaternion q)
        {
            float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
            return n < 1e-12f ? new Quaternion(0f, 0f, 0f, 1f) : new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
        }

        public static Vector3 Rotate(Quaternion q, Vector3 v)
        {
            float x = q.x * 2f, y = q.y * 2f, z = q.z * 2f;
            float xx = q.x * x, yy = q.y * y, zz = q.z * z, xy = q.x * y, xz = q.x * z, yz = q.y * z;
            float wx = q.w * x, wy = q.w * y, wz = q.w * z;
            return new Vector3(
                (1f - (yy + zz)) * v.x + (xy - wz) * v.y + (xz + wy) * v.z,
                (xy + wz) * v.x + (1f - (xx + zz)) * v.y + (yz - wx) * v.z,
                (xz - wy) * v.x + (yz + wx) * v.y + (1f - (xx + yy)) * v.z);
        }

        // Unity order: z, then x, then y (q = qy * qx * qz).
        public static Quaternion Euler(Vector3 e)
        {
            double h = Math.PI / 360.0;
            var qx = new Quaternion((float)Math.Sin(e.x * h), 0f, 0f, (float)Math.Cos(e.x * h));
            var qy = new Quaternion(0f, (float)Math.Sin(e.y * h), 0f, (float)Math.Cos(e.y * h));
            var qz = new Quaternion(0f, 0f, (float)Math.Sin(e.z * h), (float)Math.Cos(e.z * h));
            return qy * qx * qz;
        }

        public static Vector3 ToEuler(Quaternion q)
        {
            double n = Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            if (n < 1e-9) return new Vector3(0f, 0f, 0f);
            double x = q.x / n, y = q.y / n, z = q.z / n, w = q.w / n;
            double m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
            double m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z), m20 = 2 * (x * z - w * y), m00 = 1 - 2 * (y * y + z * z);
            double ex = Math.Asin(Math.Max(-1, Math.Min(1, -m12))), ey, ez;
            if (Math.Abs(m12) < 0.9999995) { ey = Math.Atan2(m02, m22); ez = Math.Atan2(m10, m11); }
            else { ey = Math.Atan2(-m20, m00); ez = 0; }
            return new Vector3(Deg(ex), Deg(ey), Deg(ez));
        }

        static float Deg(double rad)
        {
            double d = rad * 180.0 / Math.PI % 360.0;
            if (d < 0) d += 360.0;
            return d < 1e-4 || d > 360.0 - 1e-4 ? 0f : (float)d;
        }

        public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        public static Vector3 Div(Vector3 a, Vector3 b) =>
            new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);

        static Matrix4x4 Columns(Vector3 c0, Vector3 c1, Vector3 c2, Vector3 c3) => new Matrix4x4
        {
            m00 = c0.x, m10 = c0.y, m20 = c0.z, m01 = c1.x, m11 = c1.y, m21 = c1.z,
            m02 = c2.x, m12 = c2.y, m22 = c2.z, m03 = c3.x, m13 = c3.y, m23 = c3.z, m33 = 1f
        };

        public static Matrix4x4 TRS(Vector3 p, Quaternion q, Vector3 s) => Columns(
            Rotate(q, new Vector3(s.x, 0f, 0f)), Rotate(q, new Vector3(0f, s.y, 0f)), Rotate(q, new Vector3(0f, 0f, s.z)), p);

        public static Matrix4x4 InverseTRS(Vector3 p, Quaternion q, Vector3 s)
        {
            Quaternion iq = Inv(q);
            return Columns(Div(Rotate(iq, new Vector3(1f, 0f, 0f)), s), Div(Rotate(iq, new Vector3(0f, 1f, 0f)), s),
                Div(Rotate(iq, new Vector3(0f, 0f, 1f)), s), Div(Rotate(iq, -p), s));
        }
    }
}
