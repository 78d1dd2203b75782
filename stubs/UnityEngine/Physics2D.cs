// Stand-in for Unity's 2D physics, which can't be had here: axis-aligned box colliders, overlap queries,
// bodies moved by their velocity, and the trigger and collision messages. Written from the calls in src/,
// not from Unity's code; there is no collision response.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal abstract void Box(out Vector2 min, out Vector2 max);

        internal bool Meets(Vector2 min, Vector2 max)
        {
            Box(out Vector2 low, out Vector2 high);
            return low.x < max.x && min.x < high.x && low.y < max.y && min.y < high.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);

        internal override void Box(out Vector2 min, out Vector2 max)
        {
            Vector2 centre = (Vector2)transform.position + offset;
            min = centre - size * 0.5f;
            max = centre + size * 0.5f;
        }
    }

    [Flags]
    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezePositionX = 1,
        FreezePositionY = 2
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyConstraints2D constraints;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public static class Physics2D
    {
        /// <summary>
        /// Pairs of colliders that touched in the last frame, and whether the pair is a trigger.
        /// </summary>
        internal static readonly Dictionary<(Collider2D, Collider2D), bool> contacts = new Dictionary<(Collider2D, Collider2D), bool>();

        private static List<Collider2D> Colliders()
        {
            return World.Live().SelectMany(go => go.components).OfType<Collider2D>().Where(c => c.enabled).ToList();
        }

        /// <summary>
        /// One collider that meets the box, or null.
        /// </summary>
        public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle)
        {
            return OverlapBoxAll(point, size, angle).FirstOrDefault();
        }

        /// <summary>
        /// Every collider that meets the box.
        /// </summary>
        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle)
        {
            return Colliders().Where(c => c.Meets(point - size * 0.5f, point + size * 0.5f)).ToArray();
        }

        /// <summary>
        /// Every collider that meets the circle, on the mask's layers.
        /// </summary>
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
        {
            return Colliders().Where(c =>
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) return false;
                c.Box(out Vector2 min, out Vector2 max);
                Vector2 nearest = new Vector2(Math.Clamp(point.x, min.x, max.x), Math.Clamp(point.y, min.y, max.y));
                return Vector2.Distance(point, nearest) <= radius;
            }).ToArray();
        }

        /// <summary>
        /// Moves the bodies, then sends the messages of pairs that meet, one of them with a body.
        /// </summary>
        internal static void Step(float deltaTime)
        {
            foreach (Rigidbody2D body in World.Live().Select(go => go.GetComponent<Rigidbody2D>()).Where(b => b != null))
            {
                Vector2 move = body.velocity * deltaTime;
                if ((body.constraints & RigidbodyConstraints2D.FreezePositionX) != 0) move.x = 0;
                if ((body.constraints & RigidbodyConstraints2D.FreezePositionY) != 0) move.y = 0;
                body.transform.position += (Vector3)move;
            }

            List<Collider2D> colliders = Colliders();
            Dictionary<(Collider2D, Collider2D), bool> now = new Dictionary<(Collider2D, Collider2D), bool>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject) continue;
                    if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
                    b.Box(out Vector2 min, out Vector2 max);
                    if (a.Meets(min, max)) now[(a, b)] = a.isTrigger || b.isTrigger;
                }
            }

            foreach (var pair in now)
            {
                bool first = !contacts.ContainsKey(pair.Key);
                if (pair.Value)
                {
                    if (first) Both(pair.Key, "OnTriggerEnter2D", true);
                    Both(pair.Key, "OnTriggerStay2D", true);
                }
                else if (first)
                {
                    Both(pair.Key, "OnCollisionEnter2D", false);
                }
            }
            foreach (var pair in contacts.Where(p => !now.ContainsKey(p.Key)).ToList())
            {
                Both(pair.Key, pair.Value ? "OnTriggerExit2D" : "OnCollisionExit2D", pair.Value);
            }
            contacts.Clear();
            foreach (var pair in now) contacts[pair.Key] = pair.Value;
        }

        private static void Both((Collider2D a, Collider2D b) pair, string message, bool trigger)
        {
            World.SendAll(pair.a.gameObject, message, trigger ? pair.b : new Collision2D { gameObject = pair.b.gameObject });
            World.SendAll(pair.b.gameObject, message, trigger ? pair.a : new Collision2D { gameObject = pair.a.gameObject });
        }
    }
}
