// Stand-in for the Unity engine (UnityEngine): plain physics. Sphere and box colliders (a box turns
// with its object), triggers, raycasts, overlap tests, falling rigidbodies that stop on what they
// touch, collision and trigger messages, CharacterController.Move and Rigidbody2D velocity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Simulates a small physics world. Physics.Step moves each live non-kinematic Rigidbody by
    /// gravity, drag and velocity. When its solid colliders newly overlap another body, it undoes
    /// the move, zeroes the velocity and sends OnCollisionEnter to both sides. It then shifts each
    /// Rigidbody2D by its velocity and rebuilds the set of overlapping trigger pairs to send enter,
    /// stay and exit messages. Shapes are spheres or turned boxes, and each raycast or overlap
    /// query scans every live collider.
    /// </summary>
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }
    public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic }
    public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }
    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }
    [Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public struct LayerMask
    {
        internal static readonly Dictionary<int, string> names = new Dictionary<int, string>
        { { 0, "Default" }, { 1, "TransparentFX" }, { 2, "Ignore Raycast" }, { 4, "Water" }, { 5, "UI" } };
        public int value;
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
        public static int NameToLayer(string name) { foreach (var kv in names) if (kv.Value == name) return kv.Key; return -1; }
        public static string LayerToName(int layer) { string n; return names.TryGetValue(layer, out n) ? n : ""; }
        public static int GetMask(params string[] layerNames)
        {
            int m = 0;
            foreach (var n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; }
            return m;
        }
        /// <summary>For the host: names a layer as the project's settings would.</summary>
        public static void SetLayerName(int layer, string name) { names[layer] = name; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
    }

    public struct ContactPoint
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public Collider thisCollider { get; set; }
        public Collider otherCollider { get; set; }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public ContactPoint[] contacts { get; internal set; }
        public Vector3 relativeVelocity { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
        public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
        public int contactCount { get { return contacts.Length; } }
        public ContactPoint GetContact(int i) { return contacts[i]; }
    }

    public class PhysicMaterial : Object { }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public PhysicMaterial material { get; set; }
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
        internal bool Live { get { return enabled && !destroyed && go.activeInHierarchy && !go.isPrefab; } }
        // World shape: a sphere (center, radius) or a turned box (center, rotation, half size).
        internal virtual bool IsSphere { get { return false; } }
        internal virtual Vector3 WorldCenter { get { return transform.position; } }
        internal virtual float WorldRadius { get { return 0.5f; } }
        internal virtual Vector3 HalfSize { get { return Vector3.one * 0.5f; } }
        public Bounds bounds
        {
            get
            {
                if (IsSphere) return new Bounds(WorldCenter, Vector3.one * WorldRadius * 2);
                Vector3 h = HalfSize; Quaternion r = transform.rotation; Vector3 e = Vector3.zero;
                for (int i = 0; i < 8; i++)
                {
                    Vector3 c = r * new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z);
                    e = Vector3.Max(e, new Vector3(Mathf.Abs(c.x), Mathf.Abs(c.y), Mathf.Abs(c.z)));
                }
                return new Bounds(WorldCenter, e * 2);
            }
        }
        public Vector3 ClosestPoint(Vector3 p)
        {
            if (IsSphere)
            {
                Vector3 d = p - WorldCenter;
                return d.magnitude <= WorldRadius ? p : WorldCenter + d.normalized * WorldRadius;
            }
            Quaternion r = transform.rotation;
            Vector3 l = Quaternion.Inverse(r) * (p - WorldCenter), h = HalfSize;
            l = new Vector3(Mathf.Clamp(l.x, -h.x, h.x), Mathf.Clamp(l.y, -h.y, h.y), Mathf.Clamp(l.z, -h.z, h.z));
            return WorldCenter + r * l;
        }
        public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            float t; Vector3 n;
            if (!Intersect(ray.origin, ray.direction, out t, out n) || t > maxDistance) return false;
            hit = new RaycastHit { point = ray.GetPoint(t), normal = n, distance = t, collider = this };
            return true;
        }
        // Ray entry distance; a ray that starts inside reports nothing, as in Unity.
        internal bool Intersect(Vector3 o, Vector3 d, out float t, out Vector3 normal)
        {
            t = 0; normal = Vector3.up;
            if (IsSphere)
            {
                Vector3 m = o - WorldCenter; float r = WorldRadius;
                float b = Vector3.Dot(m, d), c = Vector3.Dot(m, m) - r * r;
                if (c <= 0) return false;
                float disc = b * b - c;
                if (b > 0 || disc < 0) return false;
                t = -b - Mathf.Sqrt(disc);
                normal = (o + d * t - WorldCenter).normalized;
                return true;
            }
            Quaternion rot = transform.rotation, inv = Quaternion.Inverse(rot);
            Vector3 lo = inv * (o - WorldCenter), ld = inv * d, h = HalfSize;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity; int axis = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(ld[i]) < 1e-8f) { if (lo[i] < -h[i] || lo[i] > h[i]) return false; continue; }
                float t1 = (-h[i] - lo[i]) / ld[i], t2 = (h[i] - lo[i]) / ld[i];
                if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                if (t1 > tmin) { tmin = t1; axis = i; }
                tmax = Mathf.Min(tmax, t2);
                if (tmin > tmax) return false;
            }
            if (tmin < 0) return false;
            t = tmin;
            Vector3 ln = Vector3.zero; ln[axis] = ld[axis] > 0 ? -1 : 1;
            normal = rot * ln;
            return true;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        internal override bool IsSphere { get { return true; } }
        internal override Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
        internal override float WorldRadius
        {
            get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
        internal override Vector3 HalfSize
        {
            get { Vector3 s = Vector3.Scale(size, transform.lossyScale) * 0.5f; return new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)); }
        }
    }

    // A capsule is treated as the box around it.
    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;
        internal override Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
        internal override Vector3 HalfSize
        {
            get
            {
                Vector3 s = Vector3.one * radius; s[direction] = Mathf.Max(radius, height / 2);
                s = Vector3.Scale(s, transform.lossyScale);
                return new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
            }
        }
    }

    public class CharacterController : CapsuleCollider
    {
        public bool isGrounded { get; private set; }
        public Vector3 velocity { get; private set; }
        public float slopeLimit { get; set; } = 45f;
        public float stepOffset { get; set; } = 0.3f;
        public float skinWidth { get; set; } = 0.08f;
        // Moves by motion unless that runs into a solid collider; then it stays and reports where it touched.
        public CollisionFlags Move(Vector3 motion)
        {
            Vector3 from = transform.position;
            transform.position = from + motion;
            var hit = Physics.Blocking(this, null);
            CollisionFlags flags = CollisionFlags.None;
            if (hit != null)
            {
                // When blocked, the move is retried without its vertical part and otherwise
                // dropped whole. Unity instead slides the capsule along what it meets, climbs
                // steps up to stepOffset and slopes up to slopeLimit; this stub never reads those
                // properties.
                transform.position = from + new Vector3(motion.x, 0, motion.z);
                if (Physics.Blocking(this, null) != null) transform.position = from;
                // Flags come only from the sign of motion.y, not from where the contact lies,
                // while Unity sets them from the side of the capsule that was touched.
                flags = motion.y < 0 ? CollisionFlags.Below : CollisionFlags.Sides;
            }
            isGrounded = (flags & CollisionFlags.Below) != 0;
            velocity = Time.deltaTime > 0 ? (transform.position - from) / Time.deltaTime : Vector3.zero;
            return flags;
        }
        /// <summary>
        /// In this stub speed.y is kept and Physics.gravity is added as a fixed velocity, so falls
        /// run at a constant speed; Unity ignores speed.y and lets the fall accelerate.
        /// </summary>
        public bool SimpleMove(Vector3 speed) { Move((speed + Physics.gravity) * Time.deltaTime); return isGrounded; }
    }

    /// <summary>
    /// Tested as the box from BoxCollider's center and size, with the mesh and convex ignored,
    /// where Unity collides with the mesh itself.
    /// </summary>
    public class MeshCollider : BoxCollider { public bool convex { get; set; } }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public bool freezeRotation { get; set; }
        /// <summary>
        /// detectCollisions, centerOfMass, constraints, collisionDetectionMode and interpolation
        /// are stored but never read here, so, unlike Unity, they freeze no axis and change no
        /// contact.
        /// </summary>
        public bool detectCollisions { get; set; } = true;
        public Vector3 centerOfMass { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public CollisionDetectionMode collisionDetectionMode { get; set; }
        public RigidbodyInterpolation interpolation { get; set; }
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
        /// <summary>
        /// Both set the transform at once, where Unity applies them during the next physics step.
        /// </summary>
        public void MovePosition(Vector3 p) { transform.position = p; }
        public void MoveRotation(Quaternion r) { transform.rotation = r; }
        public void Sleep() { velocity = angularVelocity = Vector3.zero; }
        /// <summary>
        /// No body sleeps in this stub, so this does nothing.
        /// </summary>
        public void WakeUp() { }

        static Vector3 Change(Vector3 f, ForceMode mode, float mass)
        {
            switch (mode)
            {
                case ForceMode.Impulse: return f / mass;
                case ForceMode.VelocityChange: return f;
                case ForceMode.Acceleration: return f * Physics.Dt;
                default: return f / mass * Physics.Dt;
            }
        }
        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode) { if (!isKinematic) velocity += Change(force, mode, mass); }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }
        public void AddForce(float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }
        public void AddRelativeForce(Vector3 force) { AddForce(transform.TransformDirection(force), ForceMode.Force); }
        public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.TransformDirection(force), mode); }
        public void AddTorque(Vector3 torque) { AddTorque(torque, ForceMode.Force); }
        /// <summary>
        /// Torque is divided by mass, not by an inertia tensor as in Unity, so the body's shape and
        /// size play no part.
        /// </summary>
        public void AddTorque(Vector3 torque, ForceMode mode) { if (!isKinematic) angularVelocity += Change(torque, mode, mass); }
        public void AddTorque(float x, float y, float z) { AddTorque(new Vector3(x, y, z), ForceMode.Force); }
        public void AddTorque(float x, float y, float z, ForceMode mode) { AddTorque(new Vector3(x, y, z), mode); }
        public void AddExplosionForce(float force, Vector3 at, float radius) { AddExplosionForce(force, at, radius, 0f, ForceMode.Force); }
        public void AddExplosionForce(float force, Vector3 at, float radius, float upwardsModifier) { AddExplosionForce(force, at, radius, upwardsModifier, ForceMode.Force); }
        public void AddExplosionForce(float force, Vector3 at, float radius, float upwardsModifier, ForceMode mode)
        {
            Vector3 from = at - Vector3.up * upwardsModifier;
            Vector3 d = transform.position - from;
            float dist = (transform.position - at).magnitude;
            if (radius > 0 && dist > radius) return;
            float k = radius > 0 ? 1f - dist / radius : 1f;
            AddForce(d.normalized * force * k, mode);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        /// <summary>
        /// gravityScale is never read, and Step moves a Rigidbody2D only by its velocity, with no
        /// gravity and no collisions, unlike Unity's 2D physics.
        /// </summary>
        public float gravityScale { get; set; } = 1f;
        public float mass { get; set; } = 1f;
        public bool isKinematic { get; set; }
        public void AddForce(Vector2 f) { velocity += f / mass * Physics.Dt; }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        public const int AllLayers = ~0;
        public const int IgnoreRaycastLayer = 1 << 2;
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
        internal static float Dt = 1f / 30f;
        static readonly HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();
        static readonly HashSet<KeyValuePair<Collider, Collider>> triggering = new HashSet<KeyValuePair<Collider, Collider>>();
        // Pairs a body overlapped after its last step, and the bodies that have stepped: a body moved
        // into a collider between steps (by its script) touches it, as in Unity.
        static readonly HashSet<KeyValuePair<Collider, Collider>> resting = new HashSet<KeyValuePair<Collider, Collider>>();
        static readonly HashSet<Rigidbody> stepped = new HashSet<Rigidbody>();
        internal static void Reset() { touching.Clear(); triggering.Clear(); resting.Clear(); stepped.Clear(); gravity = new Vector3(0, -9.81f, 0); }

        static List<Collider> All()
        {
            var l = new List<Collider>();
            foreach (var g in Engine.LiveObjects()) if (g.activeInHierarchy) foreach (var c in g.components) if (c is Collider && ((Collider)c).Live) l.Add((Collider)c);
            return l;
        }
        static bool InMask(Collider c, int mask) { return (mask & (1 << c.gameObject.layer)) != 0; }

        internal static bool Overlap(Collider a, Collider b)
        {
            if (a.IsSphere && b.IsSphere) return (a.WorldCenter - b.WorldCenter).magnitude <= a.WorldRadius + b.WorldRadius;
            if (a.IsSphere) return (b.ClosestPoint(a.WorldCenter) - a.WorldCenter).magnitude <= a.WorldRadius;
            if (b.IsSphere) return (a.ClosestPoint(b.WorldCenter) - b.WorldCenter).magnitude <= b.WorldRadius;
            Bounds x = a.bounds, y = b.bounds;
            // Two boxes are tested by their world axis-aligned bounds, so turned boxes can overlap
            // here where Unity's exact test finds a gap.
            for (int i = 0; i < 3; i++) if (x.max[i] < y.min[i] || y.max[i] < x.min[i]) return false;
            return true;
        }
        static Vector3 ContactAt(Collider a, Collider b)
        {
            if (a.IsSphere) return b.ClosestPoint(a.WorldCenter);
            if (b.IsSphere) return a.ClosestPoint(b.WorldCenter);
            Bounds x = a.bounds, y = b.bounds;
            return (Vector3.Max(x.min, y.min) + Vector3.Min(x.max, y.max)) * 0.5f;
        }
        // Colliders of one rigidbody (or one character controller) are one body and never meet.
        static bool SameBody(Collider a, Collider b)
        {
            var ra = a.attachedRigidbody;
            if (ra != null && ra == b.attachedRigidbody) return true;
            return a is CharacterController && b.transform.IsChildOf(a.transform) || b is CharacterController && a.transform.IsChildOf(b.transform);
        }
        // The first solid collider that c overlaps, other than its own body and ignore.
        internal static Collider Blocking(Collider c, HashSet<Collider> ignore)
        {
            foreach (var o in All())
                if (!o.isTrigger && !SameBody(c, o) && (ignore == null || !ignore.Contains(o)) && Overlap(c, o)) return o;
            return null;
        }

        internal static void Step(float dt)
        {
            Dt = dt;
            foreach (var rb in Engine.LiveObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Rigidbody>().ToList())
                if (!rb.destroyed && !rb.isKinematic) Move(rb, dt);
            foreach (var rb in Engine.LiveObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Rigidbody2D>().ToList())
                if (!rb.isKinematic) rb.transform.position += (Vector3)(rb.velocity * dt);
            Triggers();
        }

        static void Move(Rigidbody rb, float dt)
        {
            var own = rb.GetComponentsInChildren<Collider>().Where(c => c.Live && !c.isTrigger && c.attachedRigidbody == rb).ToList();
            var embedded = new HashSet<Collider>();
            bool first = stepped.Add(rb);
            foreach (var c in own) foreach (var o in All()) if (!o.isTrigger && !SameBody(c, o) && Overlap(c, o) && (first || resting.Contains(new KeyValuePair<Collider, Collider>(c, o)))) embedded.Add(o);
            if (rb.useGravity) rb.velocity += gravity * dt;
            if (rb.drag > 0) rb.velocity *= Mathf.Max(0, 1 - rb.drag * dt);
            Vector3 from = rb.transform.position; Quaternion fromRot = rb.transform.rotation;
            rb.transform.position = from + rb.velocity * dt;
            if (!rb.freezeRotation && rb.angularVelocity.sqrMagnitude > 0)
                rb.transform.rotation = Quaternion.AngleAxis(rb.angularVelocity.magnitude * dt * Mathf.Rad2Deg, rb.angularVelocity) * fromRot;
            var now = new List<KeyValuePair<Collider, Collider>>();
            foreach (var c in own)
                foreach (var o in All())
                    if (!o.isTrigger && !SameBody(c, o) && !embedded.Contains(o) && Overlap(c, o)) now.Add(new KeyValuePair<Collider, Collider>(c, o));
            // A hit puts the body back where the step began and zeroes both velocities, with no
            // bounce or sliding as in Unity. Only OnCollisionEnter is sent; OnCollisionStay and
            // OnCollisionExit never are.
            if (now.Count > 0)
            {
                Vector3 rel = rb.velocity;
                rb.transform.position = from; rb.transform.rotation = fromRot;
                rb.velocity = Vector3.zero; rb.angularVelocity = Vector3.zero;
                foreach (var pair in now)
                {
                    if (touching.Contains(pair)) continue;
                    touching.Add(pair);
                    Vector3 p = ContactAt(pair.Key, pair.Value);
                    SendCollision(pair.Key, pair.Value, p, rel);
                    SendCollision(pair.Value, pair.Key, p, -rel);
                }
            }
            touching.RemoveWhere(p => own.Contains(p.Key) && !now.Contains(p));
            resting.RemoveWhere(p => own.Contains(p.Key));
            foreach (var c in own) foreach (var o in All()) if (!o.isTrigger && !SameBody(c, o) && Overlap(c, o)) resting.Add(new KeyValuePair<Collider, Collider>(c, o));
        }
        static void SendCollision(Collider self, Collider other, Vector3 point, Vector3 rel)
        {
            if (self.destroyed || other.destroyed) return;
            var col = new Collision
            {
                collider = other, relativeVelocity = rel,
                contacts = new[] { new ContactPoint { point = point, normal = (self.WorldCenter - point).normalized, thisCollider = self, otherCollider = other } }
            };
            Notify(self, "OnCollisionEnter", col);
        }
        static void Notify(Collider self, string message, object arg)
        {
            var targets = new List<GameObject> { self.gameObject };
            var rb = self.attachedRigidbody;
            if (rb != null && rb.gameObject != self.gameObject) targets.Add(rb.gameObject);
            foreach (var g in targets)
                foreach (var mb in g.GetComponents<MonoBehaviour>())
                    if (mb.isActiveAndEnabled || message.StartsWith("OnTrigger") || message.StartsWith("OnCollision")) Messages.Send(mb, message, arg);
        }
        static bool Dynamic(Collider c) { return c is CharacterController || c.attachedRigidbody != null; }
        static void Triggers()
        {
            var all = All();
            var dyn = all.Where(Dynamic).ToList();
            var now = new HashSet<KeyValuePair<Collider, Collider>>();
            foreach (var a in dyn)
                foreach (var b in all)
                {
                    if (a == b || !(a.isTrigger || b.isTrigger) || SameBody(a, b)) continue;
                    var key = a.id < b.id || !Dynamic(b) ? new KeyValuePair<Collider, Collider>(a, b) : new KeyValuePair<Collider, Collider>(b, a);
                    if (now.Contains(key) || !Overlap(a, b)) continue;
                    now.Add(key);
                }
            foreach (var p in now)
            {
                string m = triggering.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter";
                if (!p.Key.destroyed && !p.Value.destroyed) Notify(p.Key, m, p.Value);
                if (!p.Key.destroyed && !p.Value.destroyed) Notify(p.Value, m, p.Key);
            }
            foreach (var p in triggering)
                if (!now.Contains(p) && p.Key.Live && p.Value.Live) { Notify(p.Key, "OnTriggerExit", p.Value); Notify(p.Value, "OnTriggerExit", p.Key); }
            triggering.Clear();
            triggering.UnionWith(now);
        }

        // ---- queries ----
        public static bool Raycast(Vector3 origin, Vector3 direction) { RaycastHit h; return Raycast(origin, direction, out h, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { RaycastHit h; return Raycast(origin, direction, out h, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { RaycastHit h; return Raycast(origin, direction, out h, maxDistance, layerMask); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(origin, direction, out hit, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) { return Raycast(origin, direction, out hit, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray) { RaycastHit h; return Raycast(ray.origin, ray.direction, out h, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, float maxDistance) { RaycastHit h; return Raycast(ray.origin, ray.direction, out h, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Raycast(ray.origin, ray.direction, out hit, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask) { return Raycast(ray.origin, ray.direction, out hit, maxDistance, layerMask); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
        {
            var hits = RaycastAll(origin, direction, maxDistance, layerMask);
            hit = hits.Length > 0 ? hits[0] : new RaycastHit();
            return hits.Length > 0;
        }
        public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray.origin, ray.direction, Mathf.Infinity, DefaultRaycastLayers); }
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) { return RaycastAll(ray.origin, ray.direction, maxDistance, DefaultRaycastLayers); }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            Vector3 d = direction.normalized;
            var hits = new List<RaycastHit>();
            foreach (var c in All())
            {
                float t; Vector3 n;
                if (InMask(c, layerMask) && c.Intersect(origin, d, out t, out n) && t <= maxDistance)
                    hits.Add(new RaycastHit { point = origin + d * t, normal = n, distance = t, collider = c });
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }
        public static bool Linecast(Vector3 start, Vector3 end) { RaycastHit h; return Linecast(start, end, out h, DefaultRaycastLayers); }
        public static bool Linecast(Vector3 start, Vector3 end, int layerMask) { RaycastHit h; return Linecast(start, end, out h, layerMask); }
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit) { return Linecast(start, end, out hit, DefaultRaycastLayers); }
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit, int layerMask)
        {
            return Raycast(start, end - start, out hit, (end - start).magnitude, layerMask);
        }
        public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, AllLayers); }
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            return All().Where(c => InMask(c, layerMask) && (c.ClosestPoint(position) - position).magnitude <= radius).ToArray();
        }
        public static bool CheckSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, DefaultRaycastLayers).Length > 0; }
    }
}
