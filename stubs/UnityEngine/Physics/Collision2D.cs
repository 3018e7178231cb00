// Stand-in for UnityEngine.Collision2D (Unity engine): what a collision message tells one side about the
// other (the other collider and its body).
using System;

namespace UnityEngine
{
    public class Collision2D
    {
        // The other side's collider and body.
        public Collider2D collider { get; internal set; }
        public Rigidbody2D rigidbody { get; internal set; }

        public GameObject gameObject => rigidbody != null ? rigidbody.gameObject : (collider != null ? collider.gameObject : null);
        public Transform transform => rigidbody != null ? rigidbody.transform : (collider != null ? collider.transform : null);
    }
}
