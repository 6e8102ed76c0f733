/*
 * Stand-in for the Unity engine's physics. Colliders take their shape from their object: a box
 * (size and center, turned with the object), a sphere, or a capsule (radius, height and center,
 * along y), all scaled by the object. Queries: Raycast (a collider that holds the ray's start is
 * not hit), Linecast and OverlapSphere, through layer masks whose names come from the project's
 * Layers.txt. Each fixed step moves rigidbodies (velocity and gravity), sends OnCollisionEnter
 * with the contact normal when a moving rigidbody meets a solid collider, and OnTriggerEnter and
 * OnTriggerExit when a trigger and another collider start or stop overlapping.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();

        internal bool Live => enabled && !destroyed && gameObject != null && gameObject.activeInHierarchy;

        // The shape as a box in the object's space: its center and half extents.
        internal virtual void LocalBox(out Vector3 center, out Vector3 half) { center = Vector3.zero; half = Vector3.one * 0.5f; }

        internal void WorldBounds(out Vector3 min, out Vector3 max)
        {
            LocalBox(out Vector3 c, out Vector3 h);
            min = Vector3.one * float.MaxValue; max = Vector3.one * float.MinValue;
            for (int i = 0; i < 8; i++)
            {
                Vector3 p = transform.TransformPoint(c + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
                min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
                max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
            }
        }

        internal bool Contains(Vector3 p)
        {
            LocalBox(out Vector3 c, out Vector3 h);
            Vector3 l = transform.InverseTransformPoint(p) - c;
            return Math.Abs(l.x) <= h.x && Math.Abs(l.y) <= h.y && Math.Abs(l.z) <= h.z;
        }

        // Ray against the box in the object's space (slab method); distance along the world ray.
        internal virtual bool Intersect(Vector3 origin, Vector3 dir, out float distance, out Vector3 normal)
        {
            distance = 0; normal = Vector3.zero;
            LocalBox(out Vector3 c, out Vector3 h);
            Vector3 o = transform.InverseTransformPoint(origin) - c;
            Vector3 d = transform.InverseTransformPoint(origin + dir) - c - o;
            float tmin = float.MinValue, tmax = float.MaxValue; int axis = 0; float sign = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f) { if (Math.Abs(o[i]) > h[i]) return false; continue; }
                float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
                float s = -1;
                if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; s = 1; }
                if (t1 > tmin) { tmin = t1; axis = i; sign = s; }
                if (t2 < tmax) tmax = t2;
                if (tmin > tmax) return false;
            }
            if (tmin < 0) return false;
            distance = tmin;
            Vector3 n = Vector3.zero; n[axis] = sign;
            normal = (transform.rotation * n).normalized;
            return true;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override void LocalBox(out Vector3 c, out Vector3 half) { c = center; half = size * 0.5f; }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;
        /// <summary>
        /// Unity tests a rounded capsule along the axis its direction field picks, but this stub
        /// always uses a box around a y-aligned capsule.
        /// </summary>
        internal override void LocalBox(out Vector3 c, out Vector3 half)
        {
            c = center; half = new Vector3(radius, Math.Max(radius, height * 0.5f), radius);
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        /// <summary>
        /// Unlike Unity, which tests a true sphere, this stub treats the sphere as a box of half
        /// extent radius on every axis, so rays, overlaps and contacts also catch the box's
        /// corners.
        /// </summary>
        internal override void LocalBox(out Vector3 c, out Vector3 half) { c = center; half = Vector3.one * radius; }
    }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public bool useGravity = true;
        public bool isKinematic;
        public Vector3 velocity;
        bool sleeping;

        public void Sleep() { sleeping = true; velocity = Vector3.zero; }
        internal bool IsSleeping() => sleeping;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic) return;
            sleeping = false;
            switch (mode)
            {
                case ForceMode.Force: velocity += force * (Time.fixedDeltaTime / mass); break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                case ForceMode.VelocityChange: velocity += force; break;
            }
        }
        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce(new Vector3(x, y, z), mode);
        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) => AddForce(transform.rotation * force, mode);
        public void AddRelativeForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddRelativeForce(new Vector3(x, y, z), mode);

        /// <summary>A push away from the explosion, fading to nothing at its radius, lifted by upwardsModifier.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
        {
            Vector3 from = explosionPosition - Vector3.up * upwardsModifier;
            Vector3 d = transform.position - from;
            float dist = Vector3.Distance(transform.position, explosionPosition);
            if (explosionRadius > 0 && dist > explosionRadius) return;
            float falloff = explosionRadius > 0 ? 1f - dist / explosionRadius : 1f;
            AddForce(d.normalized * (explosionForce * falloff), mode);
        }

        internal void Step(float dt)
        {
            if (isKinematic || sleeping) return;
            if (useGravity) velocity += Physics.gravity * dt;
            transform.position += velocity * dt;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public Vector3 normal;
        public Transform transform => collider?.transform;
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
    }

    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public struct LayerMask
    {
        public int value;
        static Dictionary<string, int> names;

        // Unity's built-in layers, then the project's own from Layers.txt beside the program.
        static Dictionary<string, int> Names
        {
            get
            {
                if (names != null) return names;
                names = new Dictionary<string, int> { ["Default"] = 0, ["TransparentFX"] = 1, ["Ignore Raycast"] = 2, ["Water"] = 4, ["UI"] = 5 };
                string file = Path.Combine(AppContext.BaseDirectory, "Layers.txt");
                if (File.Exists(file))
                    foreach (string line in File.ReadAllLines(file))
                    {
                        string[] parts = line.Trim().Split(' ', 2);
                        if (parts.Length == 2 && int.TryParse(parts[0], out int n)) names[parts[1].Trim()] = n;
                    }
                return names;
            }
        }

        public static int NameToLayer(string layerName) => Names.TryGetValue(layerName, out int n) ? n : -1;
        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) mask |= 1 << l; }
            return mask;
        }
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        internal static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Reset() { touching.Clear(); gravity = new Vector3(0, -9.81f, 0); }

        static List<Collider> Colliders()
        {
            List<Collider> list = new List<Collider>();
            foreach (GameObject go in Engine.Objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is Collider col && col.Live) list.Add(col);
            return list;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default;
            Vector3 dir = direction.normalized;
            float best = maxDistance;
            bool found = false;
            foreach (Collider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0 || c.Contains(origin)) continue;
                if (c.Intersect(origin, dir, out float d, out Vector3 n) && d <= best)
                {
                    best = d; found = true;
                    hitInfo = new RaycastHit { collider = c, point = origin + dir * d, normal = n };
                }
            }
            return found;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
            => Raycast(origin, direction, out RaycastHit _, maxDistance, layerMask);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
            => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);

        public static bool Linecast(Vector3 start, Vector3 end, int layerMask = DefaultRaycastLayers)
            => Raycast(start, end - start, out RaycastHit _, Vector3.Distance(start, end), layerMask);
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers)
            => Raycast(start, end - start, out hitInfo, Vector3.Distance(start, end), layerMask);

        /// <summary>Colliders whose bounds come within radius of the position.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = ~0)
        {
            List<Collider> found = new List<Collider>();
            foreach (Collider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                c.WorldBounds(out Vector3 min, out Vector3 max);
                // Unity tests the collider's real shape, but here the test uses the world-aligned
                // bounds of its rotated box, so a turned box can be reported from beyond its
                // surface.
                Vector3 nearest = new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
                if (Vector3.Distance(nearest, position) <= radius) found.Add(c);
            }
            return found.ToArray();
        }

        static bool Overlap(Collider a, Collider b)
        {
            a.WorldBounds(out Vector3 amin, out Vector3 amax);
            b.WorldBounds(out Vector3 bmin, out Vector3 bmax);
            return amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z;
        }

        // The normal of b's surface at a's side: the axis of least overlap, pointing toward a.
        static Vector3 ContactNormal(Collider a, Collider b)
        {
            a.WorldBounds(out Vector3 amin, out Vector3 amax);
            b.WorldBounds(out Vector3 bmin, out Vector3 bmax);
            Vector3 n = Vector3.up; float least = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float up = bmax[i] - amin[i], down = amax[i] - bmin[i];
                if (up < least) { least = up; n = Vector3.zero; n[i] = 1; }
                if (down < least) { least = down; n = Vector3.zero; n[i] = -1; }
            }
            return n;
        }

        internal static void Step(float dt)
        {
            foreach (GameObject go in Engine.Objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is Rigidbody rb && !rb.destroyed) rb.Step(dt);

            List<Collider> all = Colliders();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || !Overlap(a, b)) continue;
                    if (a.attachedRigidbody != null && a.attachedRigidbody == b.attachedRigidbody) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    // In Unity, trigger messages need a Rigidbody on one of the two objects; this
                    // stub sends them for any overlapping pair that has a trigger.
                    if (a.isTrigger || b.isTrigger)
                    {
                        Send(a.gameObject, "OnTriggerEnter", b);
                        Send(b.gameObject, "OnTriggerEnter", a);
                    }
                    else if (Moving(a) || Moving(b))
                    {
                        Collider mover = Moving(a) ? a : b, other = mover == a ? b : a;
                        Vector3 normal = ContactNormal(mover, other);
                        // Unity reports a point on the touching surfaces, while this stub reports
                        // the moving object's position.
                        Vector3 point = mover.transform.position;
                        Rigidbody rb = mover.attachedRigidbody;
                        float into = Vector3.Dot(rb.velocity, normal);
                        // Unlike Unity, this stub never pushes overlapping bodies apart and
                        // ignores mass, bounce and friction. It removes only the velocity aimed
                        // into the other collider, and only in the step the contact starts.
                        if (into < 0) rb.velocity -= normal * into;
                        Send(mover.gameObject, "OnCollisionEnter", new Collision { collider = other, contacts = new[] { new ContactPoint { point = point, normal = normal } } });
                        Send(other.gameObject, "OnCollisionEnter", new Collision { collider = mover, contacts = new[] { new ContactPoint { point = point, normal = -normal } } });
                    }
                }
            // Only pairs with a trigger get an exit message here. Unity also sends
            // OnCollisionExit, plus OnCollisionStay and OnTriggerStay while contact lasts, and
            // this stub sends none of those.
            foreach ((Collider a, Collider b) in touching)
                if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger))
                {
                    if (!a.destroyed) Send(a.gameObject, "OnTriggerExit", b);
                    if (!b.destroyed) Send(b.gameObject, "OnTriggerExit", a);
                }
            touching.Clear();
            touching.UnionWith(now);
        }

        static bool Moving(Collider c)
        {
            Rigidbody rb = c.attachedRigidbody;
            return rb != null && !rb.isKinematic && !rb.IsSleeping();
        }

        static void Send(GameObject go, string message, object arg)
        {
            if (go.destroyed || !go.activeInHierarchy) return;
            go.SendMessage(message, arg);
        }

        internal static void Forget(GameObject go) => touching.RemoveWhere(p => p.Item1.gameObject == go || p.Item2.gameObject == go);
    }
}
