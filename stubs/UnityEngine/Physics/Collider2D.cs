// Stand-in for UnityEngine.Collider2D, CircleCollider2D and BoxCollider2D (Unity engine): shapes in the
// object's local units, placed in the world by the Transform (position, rotation, lossyScale) for Physics2D.
using System;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }

        // The body on this object or the nearest ancestor, as Unity attaches colliders.
        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody2D rb = t.GetComponent<Rigidbody2D>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }

        internal virtual Shape2D GetShape()
        {
            Vector3 c = transform.TransformPoint(offset);
            return new Shape2D { Circle = true, Center = c, Radius = 0f };
        }

        internal Vector3 LossyScaleAbs()
        {
            Vector3 s = transform.lossyScale;
            return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal override Shape2D GetShape()
        {
            Vector3 s = LossyScaleAbs();
            return new Shape2D { Circle = true, Center = transform.TransformPoint(offset), Radius = radius * Math.Max(s.x, s.y) };
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;

        internal override Shape2D GetShape()
        {
            Vector3 s = LossyScaleAbs();
            Quaternion r = transform.rotation;
            Vector2 ax = r * Vector3.right, ay = r * Vector3.up;
            if (ax.sqrMagnitude < 1e-12f) ax = Vector2.right;
            if (ay.sqrMagnitude < 1e-12f) ay = Vector2.up;
            return new Shape2D
            {
                Circle = false, Center = transform.TransformPoint(offset), AxisX = ax.normalized, AxisY = ay.normalized,
                Half = new Vector2(size.x * s.x * 0.5f, size.y * s.y * 0.5f)
            };
        }
    }

    // A collider's world shape: a circle, or an oriented box (centre, unit axes, half extents).
    internal struct Shape2D
    {
        public bool Circle;
        public Vector2 Center;
        public float Radius;
        public Vector2 AxisX, AxisY, Half;

        public float BoundRadius => Circle ? Radius : Half.magnitude;

        // Signed penetration depth of a and b (negative = separation) and the unit normal pointing from a to b.
        public static float Test(Shape2D a, Shape2D b, out Vector2 normal)
        {
            if (a.Circle && b.Circle)
            {
                Vector2 d = b.Center - a.Center;
                float dist = d.magnitude;
                normal = dist > 1e-6f ? d / dist : Vector2.up;
                return a.Radius + b.Radius - dist;
            }
            if (a.Circle) return CircleBox(a, b, out normal);
            if (b.Circle)
            {
                float depth = CircleBox(b, a, out normal);
                normal = -normal;
                return depth;
            }
            return BoxBox(a, b, out normal);
        }

        static float CircleBox(Shape2D c, Shape2D box, out Vector2 normal)
        {
            Vector2 rel = c.Center - box.Center;
            float lx = Vector2.Dot(rel, box.AxisX), ly = Vector2.Dot(rel, box.AxisY);
            float cx = Mathf.Clamp(lx, -box.Half.x, box.Half.x), cy = Mathf.Clamp(ly, -box.Half.y, box.Half.y);
            Vector2 boxToCircle;
            float depth;
            if (cx != lx || cy != ly)
            {
                Vector2 diff = box.AxisX * (lx - cx) + box.AxisY * (ly - cy);
                float dist = diff.magnitude;
                boxToCircle = dist > 1e-6f ? diff / dist : box.AxisY;
                depth = c.Radius - dist;
            }
            else
            {
                float px = box.Half.x - Math.Abs(lx), py = box.Half.y - Math.Abs(ly);
                if (px < py) { boxToCircle = box.AxisX * (lx < 0f ? -1f : 1f); depth = c.Radius + px; }
                else { boxToCircle = box.AxisY * (ly < 0f ? -1f : 1f); depth = c.Radius + py; }
            }
            normal = -boxToCircle;
            return depth;
        }

        static float BoxBox(Shape2D a, Shape2D b, out Vector2 normal)
        {
            Vector2 d = b.Center - a.Center;
            float best = float.MaxValue;
            normal = Vector2.up;
            Vector2[] axes = { a.AxisX, a.AxisY, b.AxisX, b.AxisY };
            foreach (Vector2 l in axes)
            {
                float ra = a.Half.x * Math.Abs(Vector2.Dot(a.AxisX, l)) + a.Half.y * Math.Abs(Vector2.Dot(a.AxisY, l));
                float rb = b.Half.x * Math.Abs(Vector2.Dot(b.AxisX, l)) + b.Half.y * Math.Abs(Vector2.Dot(b.AxisY, l));
                float dl = Vector2.Dot(d, l);
                float overlap = ra + rb - Math.Abs(dl);
                if (overlap < best) { best = overlap; normal = dl < 0f ? -l : l; }
            }
            return best;
        }
    }
}
