// Stand-in for UnityEngine.Rigidbody2D (Unity engine): a 2D body whose state Physics2D.Simulate integrates
// (velocity, gravity scale, drag) and whose position is its Transform's world position.
using System;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        Vector2 m_Velocity;
        float m_Mass = 1f;

        public Vector2 velocity { get => m_Velocity; set => m_Velocity = value; }
        public float angularVelocity { get; set; }
        public float gravityScale { get; set; } = 1f;
        public float drag { get; set; }

        internal float InverseMass => 1f / m_Mass;

        // One integration step of length dt (called by Physics2D.Simulate).
        internal void Integrate(float dt, Vector2 gravity)
        {
            m_Velocity += gravity * gravityScale * dt;
            m_Velocity *= 1f / (1f + drag * dt);
            if (m_Velocity.x != 0f || m_Velocity.y != 0f)
                transform.position += new Vector3(m_Velocity.x * dt, m_Velocity.y * dt, 0f);
        }
    }
}
