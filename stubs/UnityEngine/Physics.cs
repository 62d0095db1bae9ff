// Stand-in for the Unity engine (not a rebuild): box and capsule colliders as world-aligned boxes, trigger
// messages from overlaps each fixed step, raycasts against colliders, and the Rigidbody and HingeJoint data.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal virtual Vector3 HalfSize { get { return Vector3.zero; } }
        internal virtual Vector3 Center { get { return Vector3.zero; } }
        internal Vector3 min { get { return transform.position + transform.rotation * Center - HalfSize; } }
        internal Vector3 max { get { return transform.position + transform.rotation * Center + HalfSize; } }
        internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override Vector3 HalfSize { get { return size / 2; } }
        internal override Vector3 Center { get { return center; } }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f, height = 2f;
        internal override Vector3 HalfSize { get { return new Vector3(radius, Math.Max(radius, height / 2), radius); } }
        internal override Vector3 Center { get { return center; } }
    }

    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        /// <summary>
        /// velocity is only stored. Step never reads it, so nothing here moves a body, whereas
        /// Unity integrates velocity every physics step.
        /// </summary>
        public Vector3 velocity;
        public RigidbodyConstraints constraints;
        public override string ToString() { return "constraints " + constraints; }
    }

    public struct JointLimits
    {
        public float min, max;
    }

    public class HingeJoint : Component
    {
        public JointLimits limits;
        public override string ToString() { return "limits " + limits.min + " to " + limits.max; }
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders()
        {
            return new List<Collider>(Array.FindAll(Object.FindObjectsOfType<Collider>(false), c => c.enabled));
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
            return amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z;
        }

        /// <summary>
        /// One fixed step: a trigger that overlaps another collider, the two under different Rigidbodies or one under none, sends
        /// OnTriggerEnter, then OnTriggerStay while it lasts, then OnTriggerExit, to the scripts on both objects.
        /// A collider switched off or deactivated leaves without OnTriggerExit.
        /// </summary>
        internal static void Step()
        {
            List<Collider> all = Colliders();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    Rigidbody ra = a.GetComponentInParent<Rigidbody>(), rb = b.GetComponentInParent<Rigidbody>();
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && (ra != null || rb != null) && ra != rb && Overlap(a, b))
                        now.Add((a, b));
                }
            foreach ((Collider, Collider) pair in now)
                Tell(pair, contacts.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach ((Collider, Collider) pair in contacts)
                if (!now.Contains(pair) && pair.Item1.Live && pair.Item2.Live) Tell(pair, "OnTriggerExit");
            contacts = now;
        }

        static void Tell((Collider a, Collider b) pair, string message)
        {
            // Only scripts on each collider's own object are told. Unity also sends trigger
            // messages to the object carrying the attached Rigidbody when that object is an
            // ancestor.
            foreach (Component c in pair.a.gameObject.components.ToArray())
                if (c is MonoBehaviour m && m.awake && pair.a.Live && pair.b.Live) Engine.Send(m, message, pair.b);
            foreach (Component c in pair.b.gameObject.components.ToArray())
                if (c is MonoBehaviour m && m.awake && pair.a.Live && pair.b.Live) Engine.Send(m, message, pair.a);
        }

        /// <summary>The nearest enabled collider the ray enters within maxDistance; layer 2 (Ignore Raycast) is skipped.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            foreach (Collider c in Colliders())
            {
                if (c.gameObject.layer == 2) continue;
                float t = Enter(ray, c.min, c.max);
                if (t > 0 && t <= best)
                {
                    best = t;
                    hitInfo = new RaycastHit { collider = c, distance = t, point = ray.GetPoint(t) };
                }
            }
            return hitInfo.collider != null;
        }

        /// <summary>Distance at which the ray enters the box; not positive when it misses or starts inside.</summary>
        static float Enter(Ray ray, Vector3 min, Vector3 max)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return -1;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : -1;
        }
    }
}
