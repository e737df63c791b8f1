// Stand-in for the Unity engine (UnityEngine): colliders, overlap callbacks, raycasts and a rigidbody's spin.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force = 0,
        Acceleration = 5,
        Impulse = 1,
        VelocityChange = 2
    }

    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }

        public Vector3 origin { get; set; }
        /// <summary>
        /// Unity's setter normalises a new direction; this one keeps the vector as given, so only
        /// the constructor guarantees unit length.
        /// </summary>
        public Vector3 direction { get; set; }

        public Vector3 GetPoint(float distance)
        {
            return origin + direction * distance;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
        public Vector3 point { get; internal set; }

        /// <summary>
        /// Unity returns the attached Rigidbody's transform when there is one; this stub always
        /// uses the collider's.
        /// </summary>
        public Transform transform
        {
            get { return collider?.transform; }
        }
    }

    public class Collision
    {
        internal Collision(Collider other)
        {
            collider = other;
        }

        public Collider collider { get; }

        /// <summary>
        /// Unity would prefer the attached Rigidbody's object here, as for transform below; this
        /// stub always takes the collider's.
        /// </summary>
        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }

        public Transform transform
        {
            get { return collider.transform; }
        }
    }

    /// <summary>A collider is a segment swept by a radius (a sphere has a zero segment), or a box.</summary>
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Vector3 center { get; set; }

        internal virtual void Segment(out Vector3 a, out Vector3 b, out float radius)
        {
            a = b = transform.position;
            radius = 0;
        }

        /// <summary>A sphere around the whole collider, for a quick first test.</summary>
        internal virtual void Bounds(out Vector3 middle, out float reach)
        {
            Segment(out var a, out var b, out var radius);
            middle = (a + b) * 0.5f;
            reach = (b - a).magnitude * 0.5f + radius;
        }

        internal virtual float Distance(Vector3 point)
        {
            Segment(out var a, out var b, out var radius);
            return (point - Physics.Closest(a, b, point)).magnitude - radius;
        }

        internal virtual float Overlap(Collider other)
        {
            if (other is BoxCollider) return other.Overlap(this);
            Segment(out var a, out var b, out var r);
            other.Segment(out var c, out var d, out var s);
            float best = float.MaxValue;
            int samples = a == b ? 0 : 8;
            for (int i = 0; i <= samples; i++)
            {
                var p = Vector3.Lerp(a, b, samples == 0 ? 0 : i / 8f);
                var q = Physics.Closest(c, d, p);
                best = Math.Min(best, (Physics.Closest(a, b, q) - q).magnitude);
            }
            return best - r - s;
        }

        /// <summary>
        /// Unlike Unity's exact cast, this walks the ray in up to 4000 even steps, so a hit
        /// distance is only as fine as one step and a collider thinner than a step can be missed.
        /// </summary>
        internal virtual float Hit(Ray ray, float max)
        {
            Segment(out var a, out var b, out var radius);
            float best = float.PositiveInfinity;
            int steps = (int)Math.Min(4000, Math.Max(1, max / 0.01f));
            for (int i = 0; i <= steps; i++)
            {
                float t = max * i / steps;
                var p = ray.GetPoint(t);
                if ((p - Physics.Closest(a, b, p)).magnitude <= radius) return t;
            }
            return best;
        }
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;

        internal override void Segment(out Vector3 a, out Vector3 b, out float r)
        {
            a = b = transform.TransformPoint(center);
            var s = transform.lossyScale;
            r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
        }

        internal override float Hit(Ray ray, float max)
        {
            Segment(out var c, out _, out var r);
            var m = ray.origin - c;
            float b = Vector3.Dot(m, ray.direction), q = Vector3.Dot(m, m) - r * r;
            float disc = b * b - q;
            // An origin inside the sphere gives q < 0 and so a hit at distance 0, whereas Unity's
            // raycasts ignore colliders that contain the origin; the box test below also returns 0
            // from inside.
            if (disc < 0 || (q > 0 && b > 0)) return float.PositiveInfinity;
            float t = Math.Max(0, -b - (float)Math.Sqrt(disc));
            return t <= max ? t : float.PositiveInfinity;
        }
    }

    public class CapsuleCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2;
        public int direction { get; set; } = 1;

        internal override void Segment(out Vector3 a, out Vector3 b, out float r)
        {
            var s = transform.lossyScale;
            float[] scale = { Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z) };
            r = radius * Math.Max(scale[(direction + 1) % 3], scale[(direction + 2) % 3]);
            float half = Math.Max(0, height * scale[direction] / 2 - r);
            var axis = direction == 0 ? Vector3.right : direction == 1 ? Vector3.up : Vector3.forward;
            var mid = transform.TransformPoint(center);
            var along = transform.rotation * axis * half;
            a = mid - along;
            b = mid + along;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;

        Vector3 Local(Vector3 point)
        {
            return transform.InverseTransformPoint(point) - center;
        }

        internal override float Distance(Vector3 point)
        {
            var p = Local(point);
            var half = size * 0.5f;
            var clamped = new Vector3(Mathf.Clamp(p.x, -half.x, half.x), Mathf.Clamp(p.y, -half.y, half.y), Mathf.Clamp(p.z, -half.z, half.z));
            float outside = (transform.TransformPoint(clamped + center) - transform.TransformPoint(p + center)).magnitude;
            if (outside > 0) return outside;
            return -Math.Min(half.x - Math.Abs(p.x), Math.Min(half.y - Math.Abs(p.y), half.z - Math.Abs(p.z)));
        }

        internal override void Bounds(out Vector3 middle, out float reach)
        {
            middle = transform.TransformPoint(center);
            reach = (transform.TransformPoint(center + size * 0.5f) - middle).magnitude;
        }

        IEnumerable<Vector3> Corners()
        {
            var h = size * 0.5f;
            for (int i = 0; i < 8; i++)
            {
                yield return transform.TransformPoint(center + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
            }
        }

        internal override void Segment(out Vector3 a, out Vector3 b, out float radius)
        {
            a = b = transform.TransformPoint(center);
            radius = 0;
        }

        internal override float Overlap(Collider other)
        {
            if (other is BoxCollider box)
            {
                var mine = Corners().ToArray();
                var theirs = box.Corners().ToArray();
                // Both boxes are tested only along the world axes, using the extent of their
                // corners, so turned boxes can count as touching where Unity's exact test would
                // find a gap.
                for (int axis = 0; axis < 3; axis++)
                {
                    float aMin = mine.Min(v => Get(v, axis)), aMax = mine.Max(v => Get(v, axis));
                    float bMin = theirs.Min(v => Get(v, axis)), bMax = theirs.Max(v => Get(v, axis));
                    if (aMax < bMin || bMax < aMin) return 1;
                }
                return 0;
            }
            other.Segment(out var c, out var d, out var r);
            float best = float.MaxValue;
            for (int i = 0; i <= 8; i++) best = Math.Min(best, Distance(Vector3.Lerp(c, d, i / 8f)));
            return best - r;
        }

        static float Get(Vector3 v, int axis)
        {
            return axis == 0 ? v.x : axis == 1 ? v.y : v.z;
        }

        internal override float Hit(Ray ray, float max)
        {
            var o = Local(ray.origin);
            var d = Local(ray.origin + ray.direction) - o;
            var h = size * 0.5f;
            float near = 0, far = float.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                float oa = Get(o, axis), da = Get(d, axis), ha = Get(h, axis);
                if (Math.Abs(da) < 1e-8f)
                {
                    if (oa < -ha || oa > ha) return float.PositiveInfinity;
                    continue;
                }
                float t1 = (-ha - oa) / da, t2 = (ha - oa) / da;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far && near <= max ? near : float.PositiveInfinity;
        }
    }

    public class Rigidbody : Component
    {
        Vector3 spin;

        public float maxAngularVelocity { get; set; } = 7;

        public Vector3 angularVelocity
        {
            get { return spin; }
            set { spin = value.magnitude > maxAngularVelocity ? value.normalized * maxAngularVelocity : value; }
        }

        /// <summary>Torque in the body's own axes; with Acceleration it adds to the spin each step.</summary>
        public void AddRelativeTorque(float x, float y, float z, ForceMode mode = ForceMode.Force)
        {
            // Unity divides Force and Impulse by the body's inertia; here Force acts like
            // Acceleration and Impulse like VelocityChange.
            var torque = transform.rotation * new Vector3(x, y, z);
            angularVelocity = spin + (mode == ForceMode.VelocityChange || mode == ForceMode.Impulse ? torque : torque * Time.fixedDeltaTime);
        }
    }

    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static Vector3 Closest(Vector3 a, Vector3 b, Vector3 p)
        {
            var ab = b - a;
            float len = Vector3.Dot(ab, ab);
            if (len < 1e-12f) return a;
            return a + ab * Mathf.Clamp01(Vector3.Dot(p - a, ab) / len);
        }

        static List<Collider> Colliders()
        {
            return Engine.Objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<Collider>())
                .Where(c => c.enabled && !c.destroyed).ToList();
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            float best = float.PositiveInfinity;
            foreach (var c in Colliders())
            {
                float t = c.Hit(ray, maxDistance);
                if (t < best)
                {
                    best = t;
                    hitInfo = new RaycastHit { collider = c, distance = t, point = ray.GetPoint(t) };
                }
            }
            return !(hitInfo.collider is null);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray, out hitInfo, float.PositiveInfinity);
        }

        /// <summary>Sends the enter callbacks for each pair of colliders that began to overlap this step.</summary>
        internal static void Step()
        {
            foreach (var body in Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
            {
                body.transform.Rotate(body.angularVelocity * Mathf.Rad2Deg * Time.fixedDeltaTime, Space.World);
            }
            var all = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            var began = new List<(Collider, Collider)>();
            var middles = new Vector3[all.Count];
            var reaches = new float[all.Count];
            for (int i = 0; i < all.Count; i++) all[i].Bounds(out middles[i], out reaches[i]);
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    var a = all[i];
                    var b = all[j];
                    // Unlike Unity, no Rigidbody is needed on either object for a pair to report,
                    // and only enter messages exist: pairs that stay or part send nothing.
                    if ((middles[i] - middles[j]).magnitude > reaches[i] + reaches[j] || a.gameObject == b.gameObject || a.Overlap(b) > 0) continue;
                    var pair = (a, b);
                    now.Add(pair);
                    if (!touching.Contains(pair)) began.Add(pair);
                }
            }
            touching.Clear();
            touching.UnionWith(now);
            foreach (var (a, b) in began)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    Send(a, b, "OnTriggerEnter", b);
                    Send(b, a, "OnTriggerEnter", a);
                }
                else
                {
                    Send(a, b, "OnCollisionEnter", new Collision(b));
                    Send(b, a, "OnCollisionEnter", new Collision(a));
                }
            }
        }

        static void Send(Collider self, Collider other, string message, object arg)
        {
            if (self.gameObject.activeInHierarchy && other.gameObject.activeInHierarchy && self.enabled && other.enabled) Engine.Broadcast(self.gameObject, message, arg, false);
        }

        internal static void Clear()
        {
            touching.Clear();
        }
    }
}
