// Stand-in for Unity physics (plain): colliders are world-space boxes (axis-aligned around the turned box) and spheres.
// Physics.Raycast hits the nearest one; each fixed step sends OnTrigger/OnCollision Enter, Stay and Exit when two
// colliders, one with a Rigidbody, start, keep or stop overlapping. Nothing is moved by physics. OnMouseDown/OnMouseUp
// go to the object under the host's mouse press (Host.MouseDown/MouseUp), found by a raycast from Camera.main.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        internal Collider() { Physics.Hook(); }
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
        public abstract Bounds bounds { get; }
        internal bool Live { get { return IsAlive() && enabled && gameObject.activeInHierarchy; } }
        // A ray that starts inside a collider does not hit it, as in Unity.
        internal virtual bool Hit(Ray ray, out float distance) { var b = bounds; return b.IntersectRay(ray, out distance) && !b.Contains(ray.origin); }
        internal bool Overlaps(Collider other)
        {
            SphereCollider a = this as SphereCollider, b = other as SphereCollider;
            if (a != null && b != null) return Vector3.Distance(a.WorldCenter, b.WorldCenter) <= a.WorldRadius + b.WorldRadius;
            if (a == null && b == null) return bounds.Intersects(other.bounds);
            var s = a ?? b;
            return Vector3.Distance((a != null ? other : this).bounds.ClosestPoint(s.WorldCenter), s.WorldCenter) <= s.WorldRadius;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        public override Bounds bounds
        {
            get
            {
                var m = transform.localToWorldMatrix;
                var b = new Bounds(m.MultiplyPoint3x4(center), Vector3.zero);
                for (int i = 0; i < 8; i++)
                    b.Encapsulate(m.MultiplyPoint3x4(center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1))));
                return b;
            }
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
        internal float WorldRadius { get { var s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)); } }
        public override Bounds bounds { get { return new Bounds(WorldCenter, Vector3.one * 2f * WorldRadius); } }
        internal override bool Hit(Ray ray, out float distance)
        {
            var oc = ray.origin - WorldCenter;
            float b = Vector3.Dot(oc, ray.direction), c = oc.sqrMagnitude - WorldRadius * WorldRadius, disc = b * b - c;
            distance = -b - Mathf.Sqrt(Mathf.Max(0f, disc));
            return c > 0 && disc >= 0 && distance >= 0;
        }
    }

    /// <summary>
    /// Keeps only these two flags, while Unity's Rigidbody also has velocity, mass, useGravity and
    /// AddForce, none of which exist in this stub.
    /// </summary>
    public class Rigidbody : Component
    {
        public bool freezeRotation { get; set; }
        public bool isKinematic { get; set; }
    }

    /// <summary>
    /// Carries only the other collider, while Unity's Collision also gives contact points, impulse
    /// and relative velocity.
    /// </summary>
    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
        public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        sealed class Contact { public Collider a, b; public bool trigger; }
        static Dictionary<(int, int), Contact> s_Contacts = new Dictionary<(int, int), Contact>();
        static GameObject s_Pressed;

        // Colliders hook the contact check into the fixed step (again after the engine is reset).
        internal static void Hook() { Engine.s_FixedStep -= Step; Engine.s_FixedStep += Step; }
        static Collider[] Live() { return Object.FindObjectsOfType<Collider>().Where(c => c.Live).ToArray(); }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default;
            bool found = false;
            foreach (var c in Live())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0 || !c.Hit(ray, out float d) || d > maxDistance) continue;
                maxDistance = d;
                found = true;
                hitInfo = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
            }
            return found;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
        }

        // Triggers need a Rigidbody on either side; collisions need a non-kinematic one and no trigger.
        static void Step()
        {
            var all = Live();
            var now = new Dictionary<(int, int), Contact>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider a = all[i], b = all[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (ra == rb) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger && (ra == null || ra.isKinematic) && (rb == null || rb.isKinematic)) continue;
                    if (a.Overlaps(b)) now[(a.GetInstanceID(), b.GetInstanceID())] = new Contact { a = a, b = b, trigger = trigger };
                }
            var before = s_Contacts;
            s_Contacts = now;
            foreach (var p in now) Send(p.Value, before.ContainsKey(p.Key) ? "Stay" : "Enter");
            foreach (var p in before) if (!now.ContainsKey(p.Key) && p.Value.a.Live && p.Value.b.Live) Send(p.Value, "Exit");
        }
        static void Send(Contact c, string phase)
        {
            Deliver(c.a, c.b, c.trigger, phase);
            Deliver(c.b, c.a, c.trigger, phase);
        }
        // To the collider's object and to its Rigidbody's object when that is another.
        static void Deliver(Collider self, Collider other, bool trigger, string phase)
        {
            if (!self.Live) return;
            object arg = trigger ? (object)other : new Collision { collider = other };
            var body = self.attachedRigidbody;
            foreach (var g in new[] { self.gameObject, body != null ? body.gameObject : null }.Where(g => g != null).Distinct())
                g.SendMessage((trigger ? "OnTrigger" : "OnCollision") + phase, arg, SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>
        /// Only OnMouseDown and OnMouseUp are sent in this stub, while Unity also sends OnMouseDrag
        /// while the button is held, OnMouseUpAsButton, and OnMouseEnter, OnMouseOver and
        /// OnMouseExit.
        /// </summary>
        internal static void MouseDown(Vector3 screenPoint)
        {
            var cam = Camera.main;
            s_Pressed = cam != null && Raycast(cam.ScreenPointToRay(screenPoint), out var hit) ? hit.collider.gameObject : null;
            if (s_Pressed != null) s_Pressed.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
        }
        internal static void MouseUp()
        {
            if (s_Pressed != null) s_Pressed.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
            s_Pressed = null;
        }
    }
}
