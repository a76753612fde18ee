// Stand-in for the game engine (UnityEngine): axis-aligned sphere and box colliders, ray and
// sphere casts, and the contact messages of each frame. Not the engine's physics: no bodies move,
// rotation and scale are not applied to colliders, casts pass through triggers, and colliders of
// one object tree do not touch each other.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Collider collider;

        /// <summary>
        /// A default hit has no collider, so this throws NullReferenceException, whereas the
        /// engine's RaycastHit.transform gives null in that case.
        /// </summary>
        public Transform transform { get { return collider.transform; } }
    }

    public class Collision
    {
        internal Collision(Collider other)
        {
            collider = other;
        }

        public Collider collider { get; private set; }

        public GameObject gameObject { get { return collider.gameObject; } }

        public Transform transform { get { return collider.transform; } }
    }

    public abstract class Collider : Component
    {
        public bool isTrigger;

        // The point of the collider nearest to p.
        internal abstract Vector3 Closest(Vector3 p);

        // The distance along dir from origin to the collider grown by inflate, when it is ahead.
        internal abstract bool Cast(Vector3 origin, Vector3 dir, float inflate, out float distance, out Vector3 normal);
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal Vector3 Center { get { return transform.position + center; } }

        internal override Vector3 Closest(Vector3 p)
        {
            Vector3 d = p - Center;
            return d.magnitude <= radius ? p : Center + d.normalized * radius;
        }

        internal override bool Cast(Vector3 origin, Vector3 dir, float inflate, out float distance, out Vector3 normal)
        {
            float r = radius + inflate;
            Vector3 m = origin - Center;
            float b = Vector3.Dot(m, dir), c = Vector3.Dot(m, m) - r * r;
            float disc = b * b - c;
            distance = -b - (float)Math.Sqrt(Math.Max(disc, 0f));
            normal = (origin + dir * distance - Center) / r;
            return c > 0f && disc >= 0f && distance >= 0f;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override Vector3 Closest(Vector3 p)
        {
            Vector3 min = transform.position + center - size / 2f, max = transform.position + center + size / 2f;
            return new Vector3(Math.Clamp(p.x, min.x, max.x), Math.Clamp(p.y, min.y, max.y), Math.Clamp(p.z, min.z, max.z));
        }

        // The slab method: the ray enters the box where it has entered all three slabs.
        internal override bool Cast(Vector3 origin, Vector3 dir, float inflate, out float distance, out Vector3 normal)
        {
            Vector3 half = size / 2f + Vector3.one * inflate, c = transform.position + center;
            float[] o = { origin.x - c.x, origin.y - c.y, origin.z - c.z }, d = { dir.x, dir.y, dir.z }, h = { half.x, half.y, half.z };
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            int axis = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (Math.Abs(o[i]) > h[i])
                    {
                        enter = float.PositiveInfinity;
                    }
                    continue;
                }
                float t0 = (-h[i] - o[i]) / d[i], t1 = (h[i] - o[i]) / d[i];
                if (Math.Min(t0, t1) > enter)
                {
                    enter = Math.Min(t0, t1);
                    axis = i;
                }
                exit = Math.Min(exit, Math.Max(t0, t1));
            }
            distance = enter;
            float[] n = new float[3];
            n[axis] = d[axis] > 0f ? -1f : 1f;
            normal = new Vector3(n[0], n[1], n[2]);
            return enter >= 0f && enter <= exit;
        }
    }

    public static class Physics
    {
        private static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Cast(origin, 0f, direction, out hitInfo, maxDistance);
        }

        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Cast(origin, radius, direction, out hitInfo, maxDistance);
        }

        // The nearest solid collider within the distance; the direction's length does not count.
        private static bool Cast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            bool found = false;
            Vector3 dir = direction.normalized;
            foreach (Collider c in Engine.Active<Collider>())
            {
                float distance;
                Vector3 normal;
                if (!c.isTrigger && c.Cast(origin, dir, radius, out distance, out normal) && distance <= maxDistance && (!found || distance < hitInfo.distance))
                {
                    found = true;
                    hitInfo = new RaycastHit { point = origin + dir * distance - normal * radius, normal = normal, distance = distance, collider = c };
                }
            }
            return found;
        }

        // Colliders of different objects that start, keep or stop overlapping send Enter, Stay or
        // Exit to both objects: OnTrigger when either is a trigger, else OnCollision.
        internal static void Contacts()
        {
            List<Collider> all = Engine.Active<Collider>();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    // Any two colliders can touch here, whereas the engine sends these messages
                    // only when at least one of the pair has a Rigidbody.
                    if (!ReferenceEquals(a.transform.root, b.transform.root) && Overlap(a, b))
                    {
                        now.Add((a, b));
                    }
                }
            }
            foreach ((Collider, Collider) pair in now)
            {
                Notify(pair, contacts.Contains(pair) ? "Stay" : "Enter");
            }
            foreach ((Collider a, Collider b) pair in contacts)
            {
                if (!now.Contains(pair) && pair.a.Alive && pair.b.Alive && pair.a.gameObject.activeInHierarchy && pair.b.gameObject.activeInHierarchy)
                {
                    Notify(pair, "Exit");
                }
            }
            contacts = now;
        }

        private static bool Overlap(Collider a, Collider b)
        {
            SphereCollider sphere = a as SphereCollider ?? b as SphereCollider;
            if (sphere is null)
            {
                BoxCollider x = (BoxCollider)a, y = (BoxCollider)b;
                Vector3 gap = x.transform.position + x.center - y.transform.position - y.center, reach = (x.size + y.size) / 2f;
                return Math.Abs(gap.x) <= reach.x && Math.Abs(gap.y) <= reach.y && Math.Abs(gap.z) <= reach.z;
            }
            Collider other = ReferenceEquals(sphere, a) ? b : a;
            return (other.Closest(sphere.Center) - sphere.Center).magnitude <= sphere.radius;
        }

        private static void Notify((Collider a, Collider b) pair, string state)
        {
            bool trigger = pair.a.isTrigger || pair.b.isTrigger;
            string message = (trigger ? "OnTrigger" : "OnCollision") + state;
            pair.a.gameObject.Send(message, new object[] { trigger ? (object)pair.b : new Collision(pair.b) }, false);
            pair.b.gameObject.Send(message, new object[] { trigger ? (object)pair.a : new Collision(pair.a) }, false);
        }
    }
}
