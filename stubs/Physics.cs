// Stand-in for the Unity engine: not the engine, only the members that src/ calls, in plain code.
// There is no collision detection: the host delivers contacts with Engine.Trigger and Engine.Collide.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyType2D
    {
        Dynamic,
        Kinematic,
        Static
    }

    [System.Flags]
    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezePositionY = 2
    }

    /// <summary>
    /// Each fixed step a Dynamic body gains gravity times gravityScale and moves by its velocity;
    /// Static and kinematic bodies stay where they are.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        RigidbodyType2D type;
        public float gravityScale = 1f;
        public RigidbodyConstraints2D constraints;

        /// <summary>
        /// A body made Static loses its velocity.
        /// </summary>
        public RigidbodyType2D bodyType
        {
            get { return type; }
            set
            {
                type = value;
                if (value == RigidbodyType2D.Static)
                {
                    velocity = new Vector2(0, 0);
                }
            }
        }

        public bool isKinematic
        {
            get { return bodyType == RigidbodyType2D.Kinematic; }
            set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
        }

        Vector2 force;

        /// <summary>
        /// A continuous force on a body of mass 1, applied in the next physics step.
        /// </summary>
        public void AddForce(Vector2 force)
        {
            this.force = new Vector2(this.force.x + force.x, this.force.y + force.y);
        }

        internal void Step(float dt)
        {
            if (bodyType != RigidbodyType2D.Dynamic)
            {
                force = new Vector2(0, 0);
                return;
            }
            velocity = new Vector2(velocity.x + force.x * dt, velocity.y + (force.y + Physics2D.gravity.y * gravityScale) * dt);
            force = new Vector2(0, 0);
            if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0)
            {
                velocity.y = 0;
            }
            transform.position += (Vector3)velocity * dt;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
    }

    /// <summary>
    /// What a collision message hands over: the other object's collider.
    /// </summary>
    public class Collision2D
    {
        public Collider2D collider;

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }

        public Transform transform
        {
            get { return collider.transform; }
        }
    }

    public static class Physics2D
    {
        internal static Vector2 gravity = new Vector2(0, -9.81f);
        internal static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();

        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2)
        {
            ignored.Add((collider1, collider2));
            ignored.Add((collider2, collider1));
        }
    }
}
