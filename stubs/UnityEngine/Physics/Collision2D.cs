// Stand-in for UnityEngine.Collision2D and UnityEngine.ContactPoint2D (Unity engine): what a collision
// message tells one side about the other (the other collider, its body, the contact).
using System;

namespace UnityEngine
{
    public struct ContactPoint2D
    {
        public Vector2 point { get; internal set; }
        public Vector2 normal { get; internal set; }
        public float separation { get; internal set; }
        public Vector2 relativeVelocity { get; internal set; }
        public Collider2D collider { get; internal set; }
        public Collider2D otherCollider { get; internal set; }
        public Rigidbody2D rigidbody { get; internal set; }
        public Rigidbody2D otherRigidbody { get; internal set; }
    }

    public class Collision2D
    {
        internal ContactPoint2D[] m_Contacts = new ContactPoint2D[0];

        // The other side's collider and body; otherCollider/otherRigidbody are the receiver's own.
        public Collider2D collider { get; internal set; }
        public Collider2D otherCollider { get; internal set; }
        public Rigidbody2D rigidbody { get; internal set; }
        public Rigidbody2D otherRigidbody { get; internal set; }
        public Vector2 relativeVelocity { get; internal set; }

        public GameObject gameObject => rigidbody != null ? rigidbody.gameObject : (collider != null ? collider.gameObject : null);
        public Transform transform => rigidbody != null ? rigidbody.transform : (collider != null ? collider.transform : null);
    }
}
