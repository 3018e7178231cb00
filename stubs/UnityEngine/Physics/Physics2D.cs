// Stand-in for UnityEngine.Physics2D (Unity engine): global 2D settings and the plain physics step the frame
// loop runs (EngineHost calls Simulate each fixed step). Bodies move by velocity, gravity scale and drag;
// overlapping circle/box colliders send trigger or collision messages to both sides, and a collision pushes
// the dynamic body out and reflects its velocity about the contact normal.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Physics2D
    {
        public static Vector2 gravity { get; set; } = new Vector2(0f, -9.81f);
        // Relative normal speeds below this end the bounce (inelastic), as Unity's setting of the same name.
        public static float velocityThreshold { get; set; } = 1f;

        const float MaxSubstepMove = 0.1f; // world units a body may move per sub-step
        const int MaxSubsteps = 20;
        const float ContactSkin = 0.01f;   // a touching collision pair stays in contact within this gap

        sealed class Entry
        {
            public Collider2D Collider;
            public Rigidbody2D Body;
            public Shape2D Shape;
            public int Layer;
        }

        sealed class Contact
        {
            public Collider2D A, B;
            public bool Trigger;
            public Collision2D ForA, ForB;
        }

        readonly struct PairKey : IEquatable<PairKey>
        {
            readonly Collider2D a, b;
            public PairKey(Collider2D a, Collider2D b) { this.a = a; this.b = b; }
            public bool Equals(PairKey o) => (ReferenceEquals(a, o.a) && ReferenceEquals(b, o.b)) || (ReferenceEquals(a, o.b) && ReferenceEquals(b, o.a));
            public override bool Equals(object o) => o is PairKey k && Equals(k);
            public override int GetHashCode() => RuntimeHelpers.GetHashCode(a) ^ RuntimeHelpers.GetHashCode(b);
        }

        static Dictionary<PairKey, Contact> s_Contacts = new Dictionary<PairKey, Contact>();

        static bool Alive(Object o) => o != null;

        // Runs one physics step of dt seconds: integrate, detect and resolve overlaps, then send messages.
        public static bool Simulate(float dt)
        {
            if (dt <= 0f) return false;
            var entries = new List<Entry>();
            var bodies = new List<Rigidbody2D>();
            // One walk over the active scene objects (roots in order, depth first) gathers both lists.
            foreach (GameObject g in EngineHost.Walk())
                foreach (Component comp in g.m_Components)
                {
                    if (comp is Rigidbody2D body) bodies.Add(body);
                    else if (comp is Collider2D c && c.enabled)
                        entries.Add(new Entry { Collider = c, Body = c.attachedRigidbody, Layer = g.layer });
                }

            float maxMove = 0f;
            foreach (Rigidbody2D rb in bodies)
            {
                Vector2 v = rb.velocity + gravity * rb.gravityScale * dt;
                maxMove = Math.Max(maxMove, v.magnitude * dt);
            }
            int steps = Math.Min(MaxSubsteps, Math.Max(1, (int)Math.Ceiling(maxMove / MaxSubstepMove)));
            float h = dt / steps;

            // A collider without a body has no moving ancestor: its shape stays the same through the sub-steps.
            foreach (Entry e in entries) if (e.Body == null) e.Shape = e.Collider.GetShape();
            var current = new Dictionary<PairKey, Contact>();
            for (int s = 0; s < steps; s++)
            {
                foreach (Rigidbody2D rb in bodies) rb.Integrate(h, gravity);
                foreach (Entry e in entries) if (e.Body != null) e.Shape = e.Collider.GetShape();
                for (int i = 0; i < entries.Count; i++)
                    for (int j = i + 1; j < entries.Count; j++)
                        TestPair(entries[i], entries[j], entries, current);
            }

            var previous = s_Contacts;
            s_Contacts = current;
            foreach (var kv in previous)
                if (!current.ContainsKey(kv.Key)) Dispatch(kv.Value, "Exit");
            foreach (var kv in current)
                Dispatch(kv.Value, previous.ContainsKey(kv.Key) ? "Stay" : "Enter");
            return true;
        }

        static void TestPair(Entry a, Entry b, List<Entry> entries, Dictionary<PairKey, Contact> current)
        {
            if (a.Body == null && b.Body == null) return;
            if (a.Body != null && ReferenceEquals(a.Body, b.Body)) return;
            bool trigger = a.Collider.isTrigger || b.Collider.isTrigger;
            if (!ProjectSettings.LayersCollide(a.Layer, b.Layer)) return;

            float reach = a.Shape.BoundRadius + b.Shape.BoundRadius + ContactSkin;
            if ((a.Shape.Center - b.Shape.Center).sqrMagnitude > reach * reach) return;

            var key = new PairKey(a.Collider, b.Collider);
            float depth = Shape2D.Test(a.Shape, b.Shape, out Vector2 n);
            bool known = current.ContainsKey(key) || s_Contacts.ContainsKey(key);
            if (trigger ? depth < 0f : (depth <= 0f && !(known && depth > -ContactSkin))) return;

            Vector2 va = Velocity(a.Body), vb = Velocity(b.Body);
            if (!current.ContainsKey(key))
            {
                var c = new Contact { A = a.Collider, B = b.Collider, Trigger = trigger };
                if (!trigger)
                {
                    c.ForA = new Collision2D { collider = b.Collider, rigidbody = b.Body };
                    c.ForB = new Collision2D { collider = a.Collider, rigidbody = a.Body };
                }
                current[key] = c;
            }
            if (trigger || depth <= 0f) return;

            // Resolve: split the push-out by inverse mass, then bounce the approaching normal speed.
            float ia = a.Body != null ? a.Body.InverseMass : 0f, ib = b.Body != null ? b.Body.InverseMass : 0f;
            float sum = ia + ib;
            if (sum <= 0f) return;
            if (ia > 0f) MoveBody(a.Body, -n * (depth * ia / sum), entries);
            if (ib > 0f) MoveBody(b.Body, n * (depth * ib / sum), entries);
            float vn = Vector2.Dot(vb - va, n);
            if (vn < 0f)
            {
                float restitution = -vn < velocityThreshold ? 0f : 1f;
                float impulse = -(1f + restitution) * vn / sum;
                if (ia > 0f) a.Body.velocity = va - n * (impulse * ia);
                if (ib > 0f) b.Body.velocity = vb + n * (impulse * ib);
            }
        }

        static Vector2 Velocity(Rigidbody2D rb) => rb == null ? Vector2.zero : rb.velocity;

        static void MoveBody(Rigidbody2D rb, Vector2 delta, List<Entry> entries)
        {
            rb.transform.position += new Vector3(delta.x, delta.y, 0f);
            foreach (Entry e in entries)
                if (ReferenceEquals(e.Body, rb)) e.Shape.Center += delta;
        }

        static void Dispatch(Contact c, string phase)
        {
            if (c.Trigger)
            {
                Notify(c.A, "OnTrigger" + phase + "2D", c.B);
                Notify(c.B, "OnTrigger" + phase + "2D", c.A);
            }
            else
            {
                Notify(c.A, "OnCollision" + phase + "2D", c.ForA);
                Notify(c.B, "OnCollision" + phase + "2D", c.ForB);
            }
        }

        // Unity sends the message to the collider's object and to its body's object when that is another one.
        static void Notify(Collider2D self, string method, object arg)
        {
            // Send skips an object that is destroyed or inactive; a live component has a live object.
            if (!Alive(self)) return;
            GameObject go = self.gameObject;
            EngineHost.Send(go, method, arg);
            if (!Alive(self)) return; // checked again after the first message
            Rigidbody2D rb = self.attachedRigidbody;
            if (rb != null && !ReferenceEquals(rb.gameObject, go)) EngineHost.Send(rb.gameObject, method, arg);
        }
    }
}
