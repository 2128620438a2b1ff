// Stand-in for the Unity engine: plain physics. Each collider is an axis-aligned box around its
// transform's position; a Rigidbody moves by its velocity. No solver.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        internal virtual Vector3 extents { get { return Vector3.zero; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
        internal override Vector3 extents { get { return size / 2; } }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override Vector3 extents { get { return new Vector3(radius, radius, radius); } }
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f, height = 2;
        internal override Vector3 extents { get { return new Vector3(radius, height / 2, radius); } }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    /// <summary>
    /// Carries no data in this stub, unlike Unity's Collision, which reports contact points,
    /// relative velocity and the other collider.
    /// </summary>
    public class Collision { }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // The nearest box that the ray enters within maxDistance; one the ray starts in is not entered.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = maxDistance };
            var dir = direction.normalized;
            foreach (var c in GameObject.Active<Collider>())
            {
                Vector3 low = c.transform.position - c.extents, high = c.transform.position + c.extents;
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    if (dir[i] == 0)
                    {
                        if (origin[i] < low[i] || origin[i] > high[i]) far = float.NegativeInfinity;
                        continue;
                    }
                    float t1 = (low[i] - origin[i]) / dir[i], t2 = (high[i] - origin[i]) / dir[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near >= 0 && near <= far && near <= hitInfo.distance)
                    hitInfo = new RaycastHit { point = origin + dir * near, distance = near, collider = c };
            }
            return hitInfo.collider != null;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position, ea = a.extents, eb = b.extents;
            for (int i = 0; i < 3; i++)
                if (Math.Abs(pa[i] - pb[i]) >= ea[i] + eb[i]) return false;
            return true;
        }

        internal static void Step()
        {
            foreach (var body in GameObject.Active<Rigidbody>().ToList()) body.transform.position += body.velocity * Time.deltaTime;
            var colliders = GameObject.Active<Collider>().ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (a.gameObject == b.gameObject || !a || !b || !Overlap(a, b)) continue;
                    // Trigger pairs are reported here even when neither object has a Rigidbody,
                    // whereas Unity needs a Rigidbody on at least one of them before it sends
                    // trigger messages.
                    if (!trigger && !a.GetComponent<Rigidbody>() && !b.GetComponent<Rigidbody>()) continue;
                    now.Add((a, b));
                    bool first = !touching.Contains((a, b));
                    if (trigger)
                    {
                        Tell(a, first ? "OnTriggerEnter" : "OnTriggerStay", b);
                        Tell(b, first ? "OnTriggerEnter" : "OnTriggerStay", a);
                    }
                    else if (first)
                    {
                        Tell(a, "OnCollisionEnter", new Collision());
                        Tell(b, "OnCollisionEnter", new Collision());
                    }
                }
            // Pairs that stop overlapping are dropped silently: this stub never sends
            // OnTriggerExit, OnCollisionStay or OnCollisionExit, which Unity does.
            touching = now;
        }

        // Sent to each script of the object, enabled or not, while the object is active.
        static void Tell(Collider c, string message, object other)
        {
            foreach (var script in c.gameObject.components.OfType<MonoBehaviour>().ToArray())
                if (c.gameObject.activeInHierarchy) script.Send(message, other);
        }
    }
}
