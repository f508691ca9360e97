// Stand-in for the Unity engine: sphere colliders, trigger messages, raycasts and simple motion.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        public float radius = 0.5f;

        // The radius grows with the object's scale.
        internal float WorldRadius
        {
            get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
        }
    }

    public class SphereCollider : Collider { }

    public class CharacterController : Collider
    {
        /// <summary>
        /// The stub moves with no collision checks, unlike Unity, which stops the controller at
        /// colliders.
        /// </summary>
        public void Move(Vector3 motion) { transform.position = transform.position + motion; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

        internal static void Reset()
        {
            touching.Clear();
            ignored.Clear();
        }

        public static void IgnoreCollision(Collider a, Collider b)
        {
            ignored.Add((a, b));
            ignored.Add((b, a));
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float distance)
        {
            direction.Normalize();
            // Only SphereColliders can be hit here, unlike Unity, where any collider can be.
            foreach (SphereCollider s in Engine.All<Collider>().OfType<SphereCollider>())
            {
                Vector3 toCentre = s.transform.position - origin;
                float r = s.WorldRadius, along = Vector3.Dot(toCentre, direction);
                float miss = toCentre.magnitude * toCentre.magnitude - along * along;
                if (toCentre.magnitude > r && miss <= r * r && along - (float)Math.Sqrt(r * r - miss) <= distance && along > 0) return true;
            }
            return false;
        }

        // Moves the rigidbodies, then sends OnTriggerEnter, OnTriggerStay and OnTriggerExit to both
        // objects of each pair that overlaps, one of them a trigger.
        internal static void Step()
        {
            foreach (Rigidbody body in Engine.All<Rigidbody>())
            {
                // No gravity is added, unlike Unity, where rigidbodies use gravity by default.
                body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
            }
            List<Collider> colliders = Engine.All<Collider>();
            Vector3[] centres = colliders.Select(c => c.transform.position).ToArray();
            float[] radii = colliders.Select(c => c.WorldRadius).ToArray();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // No Rigidbody is needed for a trigger pair here, unlike Unity.
                    if ((a.isTrigger || b.isTrigger) && (centres[i] - centres[j]).magnitude < radii[i] + radii[j]
                        && a.gameObject != b.gameObject && !ignored.Contains((a, b)))
                    {
                        now.Add((a, b));
                    }
                }
            }
            foreach ((Collider a, Collider b) in now)
            {
                if (!touching.Contains((a, b))) Both(a, b, "OnTriggerEnter");
                Both(a, b, "OnTriggerStay");
            }
            foreach ((Collider a, Collider b) in touching.Where(p => !now.Contains(p) && p.Item1 && p.Item2)) Both(a, b, "OnTriggerExit");
            touching = now;
        }

        static void Both(Collider a, Collider b, string message)
        {
            if (a && b) a.gameObject.SendMessage(message, b);
            if (a && b) b.gameObject.SendMessage(message, a);
        }
    }
}
