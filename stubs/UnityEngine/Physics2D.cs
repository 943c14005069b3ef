// Stand-in for Unity's plain 2D physics types: bodies that fall and take impulses (mass 1), and
// axis-aligned trigger boxes around their object's position. The Engine steps them.
using System;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity += mode == ForceMode2D.Impulse ? force : force * Engine.FixedStep;
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2f && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2f;
        }
    }
}
