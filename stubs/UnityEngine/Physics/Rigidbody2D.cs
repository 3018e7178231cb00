// Stand-in for UnityEngine.Rigidbody2D (Unity engine): a 2D body whose state Physics2D.Simulate integrates
// (velocity, gravity scale, drag) and whose position is its Transform's world position.
using System;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic = 0, Static = 2 }

    public class Rigidbody2D : Component
    {
        Vector2 m_Velocity;
        float m_Mass = 1f;

        public Vector2 velocity { get => m_Velocity; set => m_Velocity = value; }
        public float angularVelocity { get; set; }
        public float gravityScale { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool simulated { get; set; } = true;
        public bool freezeRotation { get; set; }
        public RigidbodyType2D bodyType { get; set; } = RigidbodyType2D.Dynamic;

        internal bool IsDynamic => bodyType == RigidbodyType2D.Dynamic;
        internal float InverseMass => IsDynamic ? 1f / m_Mass : 0f;

        // One integration step of length dt (called by Physics2D.Simulate).
        internal void Integrate(float dt, Vector2 gravity)
        {
            if (bodyType == RigidbodyType2D.Static) return;
            if (IsDynamic)
            {
                m_Velocity += gravity * gravityScale * dt;
                m_Velocity *= 1f / (1f + drag * dt);
                angularVelocity *= 1f / (1f + angularDrag * dt);
            }
            if (m_Velocity.x != 0f || m_Velocity.y != 0f)
                transform.position += new Vector3(m_Velocity.x * dt, m_Velocity.y * dt, 0f);
            if (angularVelocity != 0f && !freezeRotation)
                transform.rotation = Quaternion.AngleAxis(angularVelocity * dt, Vector3.forward) * transform.rotation;
        }
    }
}
