// Stand-ins for UnityEngine's physics: colliders and rigidbodies as state. Each collider is taken as its axis-aligned
// box in the world: OverlapSphere finds the enabled colliders of the scene that meet the sphere, and each frame a
// trigger collider that begins or ends meeting another sends OnTriggerEnter / OnTriggerExit to both objects.
// Raycast hits nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        internal virtual void Box(out Vector3 min, out Vector3 max) { min = max = transform.position; }

        internal bool Meets(Vector3 point, float radius)
        {
            Box(out Vector3 min, out Vector3 max);
            float d = 0f;
            for (int i = 0; i < 3; i++)
            {
                float v = Mathf.Max(min[i] - point[i], 0f, point[i] - max[i]);
                d += v * v;
            }
            return d <= radius * radius;
        }

        internal bool Meets(Collider other)
        {
            Box(out Vector3 min, out Vector3 max);
            other.Box(out Vector3 omin, out Vector3 omax);
            for (int i = 0; i < 3; i++) if (min[i] > omax[i] || omin[i] > max[i]) return false;
            return true;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        /// <summary>
        /// The box stays axis-aligned and ignores the transform's rotation, while Unity's box
        /// collider turns with its object.
        /// </summary>
        internal override void Box(out Vector3 min, out Vector3 max)
        {
            Vector3 c = transform.TransformPoint(center), h = Vector3.Scale(transform.lossyScale, size) * 0.5f;
            h = new Vector3(Mathf.Abs(h.x), Mathf.Abs(h.y), Mathf.Abs(h.z));
            min = c - h;
            max = c + h;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;

        /// <summary>
        /// Unity tests the sphere itself, but this box reaches further at its corners, so
        /// OverlapSphere and triggers can meet it where Unity would not.
        /// </summary>
        internal override void Box(out Vector3 min, out Vector3 max)
        {
            Vector3 s = transform.lossyScale, c = transform.TransformPoint(center);
            float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
            min = c - Vector3.one * r;
            max = c + Vector3.one * r;
        }
    }

    public class Rigidbody : Component
    {
        public bool useGravity { get; set; } = true;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        static List<KeyValuePair<Collider, Collider>> touching = new List<KeyValuePair<Collider, Collider>>();

        /// <summary>
        /// Raycast always gives false and an empty hit here, while Unity casts the ray against the
        /// scene's colliders.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { hitInfo = default(RaycastHit); return false; }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            List<Collider> found = new List<Collider>();
            foreach (Object o in EngineLoop.FindInScene(typeof(Collider), false))
            {
                Collider c = (Collider)o;
                if (c.enabled && c.Meets(position, radius)) found.Add(c);
            }
            return found.ToArray();
        }

        // The trigger messages of this frame's physics step.
        internal static void Step()
        {
            List<Collider> all = new List<Collider>();
            foreach (Object o in EngineLoop.FindInScene(typeof(Collider), false)) if (((Collider)o).enabled) all.Add((Collider)o);
            List<KeyValuePair<Collider, Collider>> now = new List<KeyValuePair<Collider, Collider>>();
            // No Rigidbody is needed here for trigger messages, while Unity sends them only when
            // one of the pair has a Rigidbody.
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    if ((all[i].isTrigger || all[j].isTrigger) && all[i].gameObject != all[j].gameObject && all[i].Meets(all[j]))
                        now.Add(new KeyValuePair<Collider, Collider>(all[i], all[j]));
            foreach (KeyValuePair<Collider, Collider> p in now)
                if (!touching.Contains(p)) Send("OnTriggerEnter", p);
            foreach (KeyValuePair<Collider, Collider> p in touching)
                if (!now.Contains(p) && p.Key && p.Value) Send("OnTriggerExit", p);
            touching = now;
        }

        static void Send(string message, KeyValuePair<Collider, Collider> p)
        {
            Messages.Send(p.Key.gameObject, message, p.Value);
            if (p.Value) Messages.Send(p.Value.gameObject, message, p.Key);
        }
    }
}
