// Stand-in for the game engine's physics, plain: bodies move by their velocity with no gravity, and
// every collider acts as a trigger, sending OnTriggerEnter2D and OnTriggerExit2D to the scripts on
// both objects. There are no 3D colliders, so Physics.Raycast never hits.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public float mass = 1;
        public Vector2 velocity;

        public void AddForce(Vector2 force)
        {
            velocity = velocity + force * (Engine.Frame / mass);
        }
    }

    public abstract class Collider2D : Behaviour
    {
        internal abstract Vector2 half { get; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 half => size * 0.5f;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Vector2 half => new Vector2(radius, radius);
    }

    static class Physics2D
    {
        internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        // One step: move the bodies, then compare the overlapping pairs with the last step's. A
        // collider that is disabled or gone drops out with no message.
        internal static void Step()
        {
            List<GameObject> live = Engine.world.Where(g => g.activeInHierarchy).ToList();
            foreach (Rigidbody2D body in live.SelectMany(g => g.GetComponents<Rigidbody2D>()))
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            List<Collider2D> colliders = live.SelectMany(g => g.GetComponents<Collider2D>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (Overlap(colliders[i], colliders[j]))
                        now.Add((colliders[i], colliders[j]));
            var exits = touching.Where(pair => !now.Contains(pair) && colliders.Contains(pair.Item1) && colliders.Contains(pair.Item2)).ToList();
            var enters = now.Where(pair => !touching.Contains(pair)).ToList();
            touching = now;
            Send(exits, "OnTriggerExit2D");
            Send(enters, "OnTriggerEnter2D");
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector3 d = a.transform.position - b.transform.position;
            return System.Math.Abs(d.x) < a.half.x + b.half.x && System.Math.Abs(d.y) < a.half.y + b.half.y;
        }

        static void Send(List<(Collider2D, Collider2D)> pairs, string message)
        {
            foreach ((Collider2D a, Collider2D b) in pairs)
                if (a.enabled && b.enabled)
                {
                    Engine.Send(a.gameObject, message, b);
                    Engine.Send(b.gameObject, message, a);
                }
        }
    }

    public class Collider : Component
    {
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Transform transform;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }
}
