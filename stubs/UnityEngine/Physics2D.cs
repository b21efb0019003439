// Stand-in for Unity's 2D physics: bodies fall by gravity and move by their velocity each fixed
// step, a falling body rests on the solid boxes under it, and OverlapCircleAll finds boxes.
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Only box colliders take part in this stub's physics, and a falling dynamic body is only
    /// pushed up onto the top of a solid box it overlaps; Unity resolves contacts between colliders
    /// of any shape and on every side.
    /// </summary>
    public enum RigidbodyType2D { Dynamic, Kinematic }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public RigidbodyType2D bodyType;

        /// <summary>A force for one step, on a mass of 1.</summary>
        public void AddForce(Vector2 force)
        {
            velocity.x += force.x * Physics2D.step;
            velocity.y += force.y * Physics2D.step;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Solid { get { return enabled && !isTrigger && !destroyed && gameObject.activeInHierarchy; } }
        internal float Bottom { get { return transform.position.y - size.y / 2; } }
        internal float Top { get { return transform.position.y + size.y / 2; } }

        internal bool Meets(BoxCollider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }

        public Collision2D(GameObject other) { gameObject = other; }
    }

    public static class Physics2D
    {
        internal const float step = 0.02f;

        /// <summary>
        /// Only box colliders are ever returned here, while Unity's OverlapCircleAll returns
        /// overlapping colliders of any shape.
        /// </summary>
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
        {
            return Engine.Live<BoxCollider2D>().Where(box =>
            {
                if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0) return false;
                Vector3 c = box.transform.position;
                float dx = Math.Max(Math.Abs(point.x - c.x) - box.size.x / 2, 0);
                float dy = Math.Max(Math.Abs(point.y - c.y) - box.size.y / 2, 0);
                return dx * dx + dy * dy <= radius * radius;
            }).ToArray();
        }

        internal static void Step(float deltaTime)
        {
            var solids = Engine.Live<BoxCollider2D>().Where(box => box.Solid).ToList();
            foreach (Rigidbody2D body in Engine.Live<Rigidbody2D>())
            {
                if (body.bodyType == RigidbodyType2D.Dynamic)
                {
                    body.velocity.y += -9.81f * body.gravityScale * deltaTime;
                }
                body.transform.position = body.transform.position + new Vector3(body.velocity.x * deltaTime, body.velocity.y * deltaTime);
                if (body.bodyType != RigidbodyType2D.Dynamic || body.velocity.y > 0) continue;
                foreach (BoxCollider2D own in solids.Where(box => box.gameObject == body.gameObject))
                {
                    foreach (BoxCollider2D other in solids.Where(box => box.gameObject != body.gameObject && own.Meets(box)))
                    {
                        body.transform.position = body.transform.position + new Vector3(0, other.Top - own.Bottom);
                        body.velocity.y = 0;
                    }
                }
            }
        }
    }
}
