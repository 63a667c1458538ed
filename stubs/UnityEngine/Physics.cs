// Stand-in for the Unity engine API: Rigidbody, Collider, Collision, RaycastHit and Physics.
// Not a physics engine: bodies move by their velocity under gravity, stop against colliders
// that have no moving body (sliding to rest on top of them), and the collision and trigger messages go out when two colliders'
// bounds (axis-aligned boxes) first overlap, stay overlapping and part.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float mass = 1, drag;
        public bool isKinematic, useGravity = true;
        public RigidbodyConstraints constraints;
        internal int stillSteps;
        internal bool sleeping;

        public bool IsSleeping() => sleeping;
        public void WakeUp() { sleeping = false; stillSteps = 0; }
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            WakeUp();
            float dt = mode == ForceMode.Force || mode == ForceMode.Acceleration ? Time.fixedDeltaTime : 1;
            velocity += force * (mode == ForceMode.Force || mode == ForceMode.Impulse ? dt / mass : dt);
        }
        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
        /// <summary>
        /// angularVelocity is only stored: Step never turns the body by it, unlike Unity, which
        /// rotates a moving body by its angular velocity.
        /// </summary>
        public void AddTorque(Vector3 torque) { WakeUp(); angularVelocity += torque * Time.fixedDeltaTime / mass; }
        /// <summary>
        /// The upwards amount is added to the push direction, unlike Unity, which treats the
        /// explosion as centred that far below its given position.
        /// </summary>
        public void AddExplosionForce(float force, Vector3 at, float radius, float upwards = 0)
        {
            Vector3 away = transform.position - at;
            if (away.magnitude > radius) return;
            AddForce((away + Vector3.up * upwards).normalized * force * (1 - away.magnitude / radius));
        }
        internal override void CopyFrom(Component source, Func<object, object> map)
        {
            var r = (Rigidbody)source;
            (velocity, mass, drag, isKinematic, useGravity, constraints) = (r.velocity, r.mass, r.drag, r.isKinematic, r.useGravity, r.constraints);
        }
    }

    /// <summary>A box in the object's own space (center and size, scaled and turned with it); a sphere is given as its box.</summary>
    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        public Vector3 center, size = Vector3.one;

        public Rigidbody attachedRigidbody
        {
            get { for (var t = transform; t != null; t = t.parent) if (t.GetComponent<Rigidbody>() is Rigidbody r && r) return r; return null; }
        }
        public Bounds bounds
        {
            get
            {
                Vector3 s = Vector3.Scale(transform.lossyScale, size) / 2, e = new Vector3();
                Quaternion q = transform.rotation;
                foreach (var axis in new[] { new Vector3(s.x, 0, 0), new Vector3(0, s.y, 0), new Vector3(0, 0, s.z) })
                {
                    Vector3 a = q * axis;
                    e += new Vector3(Math.Abs(a.x), Math.Abs(a.y), Math.Abs(a.z));
                }
                return new Bounds { center = transform.TransformPoint(center), extents = e };
            }
        }
        internal override void CopyFrom(Component source, Func<object, object> map)
        {
            var c = (Collider)source;
            (enabled, isTrigger, center, size) = (c.enabled, c.isTrigger, c.center, c.size);
        }
    }

    /// <summary>
    /// Only the other collider is given, with no contact points, normals or relative velocity,
    /// unlike Unity's Collision, which carries them.
    /// </summary>
    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Rigidbody rigidbody => collider.attachedRigidbody;
    }

    /// <summary>
    /// There is no surface normal, unlike Unity's RaycastHit, which also gives the normal at the
    /// hit point.
    /// </summary>
    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>(), contacts = new HashSet<(Collider, Collider)>();
        static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();

        public static void IgnoreCollision(Collider a, Collider b, bool ignore = true)
        {
            if (ignore) { ignored.Add((a, b)); ignored.Add((b, a)); } else { ignored.Remove((a, b)); ignored.Remove((b, a)); }
        }
        public static void IgnoreLayerCollision(int a, int b, bool ignore = true)
        {
            if (ignore) { ignoredLayers.Add((a, b)); ignoredLayers.Add((b, a)); } else { ignoredLayers.Remove((a, b)); ignoredLayers.Remove((b, a)); }
        }
        static bool Ignored(Collider a, Collider b) => ignored.Contains((a, b)) || ignoredLayers.Contains((a.gameObject.layer, b.gameObject.layer));

        static List<Collider> Colliders() => Engine.Scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();

        /// <summary>
        /// The default mask of -1 takes in every layer, layer 2 too, unlike Unity, whose default
        /// mask leaves out the Ignore Raycast layer.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance = float.PositiveInfinity, int layerMask = -1)
        {
            hit = default;
            float best = distance;
            foreach (var c in Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                float d = c.bounds.Hit(ray);
                if (d >= 0 && d <= best) { best = d; hit = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) }; }
            }
            return hit.collider != null;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance = float.PositiveInfinity, int layerMask = -1)
            => Raycast(new Ray(origin, direction), out hit, distance, layerMask);

        public static Collider[] OverlapSphere(Vector3 position, float radius)
            => Colliders().Where(c => (Vector3.Max(c.bounds.min, Vector3.Min(position, c.bounds.max)) - position).magnitude <= radius).ToArray();

        internal static void Reset() { ignored.Clear(); contacts.Clear(); ignoredLayers.Clear(); }

        static bool Moving(Rigidbody r) => r && !r.isKinematic;

        internal static void Step(float dt)
        {
            var colliders = Colliders();
            foreach (var body in Engine.Scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody>()).Where(r => Moving(r) && !r.sleeping).ToList())
            {
                if (body.constraints == RigidbodyConstraints.FreezeAll) { body.velocity = Vector3.zero; continue; }
                if (body.useGravity) body.velocity += gravity * dt;
                body.velocity *= Math.Max(0, 1 - body.drag * dt);
                body.transform.position += body.velocity * dt;
                var own = body.GetComponent<Collider>();
                if (own != null && !own.isTrigger)
                    foreach (var wall in colliders.Where(c => !c.isTrigger && !Moving(c.attachedRigidbody) && !Ignored(own, c) && own.bounds.Intersects(c.bounds)))
                        PushOut(body, own.bounds, wall.bounds, dt);
                body.stillSteps = body.velocity.magnitude < 0.1f ? body.stillSteps + 1 : 0;
                if (body.stillSteps > 10) { body.sleeping = true; body.velocity = Vector3.zero; }
            }
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (ra == rb || (trigger ? ra == null && rb == null : !Moving(ra) && !Moving(rb)) || Ignored(a, b) || !a.bounds.Intersects(b.bounds)) continue;
                    now.Add((a, b));
                }
            foreach (var pair in now) Send(pair, contacts.Contains(pair) ? "Stay" : "Enter");
            foreach (var pair in contacts.Where(p => !now.Contains(p)).ToList()) if (pair.Item1 && pair.Item2) Send(pair, "Exit");
            contacts.Clear();
            contacts.UnionWith(now);
        }


        /// <summary>Moves a body out of a wall along the shortest way and stops its motion into it; a body resting on top slows by friction.</summary>
        static void PushOut(Rigidbody body, Bounds own, Bounds wall, float dt)
        {
            float[] push = { wall.max.x - own.min.x, own.max.x - wall.min.x, wall.max.y - own.min.y, own.max.y - wall.min.y, wall.max.z - own.min.z, own.max.z - wall.min.z };
            int k = Array.IndexOf(push, push.Min());
            Vector3 axis = k < 2 ? Vector3.right : k < 4 ? Vector3.up : Vector3.forward;
            float sign = k % 2 == 0 ? 1 : -1;
            body.transform.position += axis * (sign * push[k]);
            if (Vector3.Dot(body.velocity, axis) * sign < 0) body.velocity -= axis * Vector3.Dot(body.velocity, axis);
            if (k == 2) body.velocity = new Vector3(body.velocity.x, 0, body.velocity.z) * Math.Max(0, 1 - 2 * dt) + Vector3.up * body.velocity.y;
        }

        static void Send((Collider a, Collider b) pair, string phase)
        {
            bool trigger = pair.a.isTrigger || pair.b.isTrigger;
            foreach (var (self, other) in new[] { (pair.a, pair.b), (pair.b, pair.a) })
            {
                if (!self || !other) continue;
                object arg = trigger ? other : new Collision { collider = other };
                var receivers = new List<GameObject> { self.gameObject };
                if (self.attachedRigidbody is Rigidbody r && r.gameObject != self.gameObject) receivers.Add(r.gameObject);
                foreach (var go in receivers) go.SendMessage((trigger ? "OnTrigger" : "OnCollision") + phase, arg, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
