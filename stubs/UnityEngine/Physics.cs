// Stand-in for Unity's Physics queries and contact messages (plain stand-in: spheres and world-axis-aligned boxes, no dynamics).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public Vector3 normal;
        public float distance;
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
    }

    public class Physics
    {
        // Queries hit triggers too, as Unity's default does; default mask is every layer.
        const int AllLayers = -1;

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            RaycastHit hit;
            return Cast(origin, direction, 0f, out hit, maxDistance, layerMask);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            // With no mask this stub tests every layer, including Ignore Raycast; Unity's default
            // mask for Raycast leaves that layer out.
            return Cast(origin, direction, 0f, out hitInfo, maxDistance, AllLayers);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Cast(origin, direction, 0f, out hitInfo, maxDistance, layerMask);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            return Cast(ray.origin, ray.direction, 0f, out hitInfo, maxDistance, AllLayers);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Cast(ray.origin, ray.direction, 0f, out hitInfo, maxDistance, layerMask);
        }

        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Cast(origin, direction, radius, out hitInfo, maxDistance, AllLayers);
        }

        public static RaycastHit[] RaycastAll(Ray ray)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            RaycastHit hit;
            foreach (Collider c in Live(AllLayers))
                if (Sweep(c, ray.origin, ray.direction.normalized, 0f, out hit)) hits.Add(hit);
            // Here the hits come back sorted nearest first, while Unity's RaycastAll gives them in
            // no set order.
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            List<Collider> found = new List<Collider>();
            foreach (Collider c in Live(layerMask))
                if (Touch(c, position, radius)) found.Add(c);
            // Here the colliders come back sorted by distance from the centre of the sphere to
            // each shape's centre, while Unity's OverlapSphere gives them in no set order.
            found.Sort((a, b) => (a.c - position).magnitude.CompareTo((b.c - position).magnitude));
            return found.ToArray();
        }

        static bool Cast(Vector3 origin, Vector3 direction, float radius, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            RaycastHit hit;
            foreach (Collider c in Live(layerMask))
                if (Sweep(c, origin, direction.normalized, radius, out hit) && hit.distance <= maxDistance && (!found || hit.distance < hitInfo.distance))
                {
                    hitInfo = hit;
                    found = true;
                }
            return found;
        }

        internal static List<Collider> Live(int layerMask)
        {
            List<Collider> list = new List<Collider>();
            foreach (Collider c in EngineHost.ActiveComponents<Collider>())
                if (c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0)
                {
                    c.Shape();
                    list.Add(c);
                }
            return list;
        }

        // A sphere of radius r (0 = a ray) moving from o along unit d; a shape it already touches is not hit.
        internal static bool Sweep(Collider c, Vector3 o, Vector3 d, float r, out RaycastHit hit)
        {
            hit = new RaycastHit { collider = c };
            float t;
            if (c.r >= 0f)
            {
                float R = c.r + r;
                Vector3 m = o - c.c;
                float b = Vector3.Dot(m, d), q = Vector3.Dot(m, m) - R * R;
                if (q <= 0f || b > 0f || b * b - q < 0f) return false;
                t = -b - (float)Math.Sqrt(b * b - q);
                hit.normal = (o + d * t - c.c) / R;
                hit.point = c.c + hit.normal * c.r;
            }
            else
            {
                // The box is grown by r along each axis into a larger box, so near edges and
                // corners a sphere cast hits sooner than in Unity, which sweeps the true rounded
                // shape.
                Vector3 e = new Vector3(r, r, r), min = c.c - c.half - e, max = c.c + c.half + e;
                float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity, sign = 0f;
                int axis = 0;
                for (int i = 0; i < 3; i++)
                {
                    float oi = Get(o, i), di = Get(d, i);
                    if (Math.Abs(di) < 1e-8f)
                    {
                        if (oi < Get(min, i) || oi > Get(max, i)) return false;
                        continue;
                    }
                    float t1 = (Get(min, i) - oi) / di, t2 = (Get(max, i) - oi) / di, s = -1f;
                    if (t1 > t2) { float k = t1; t1 = t2; t2 = k; s = 1f; }
                    if (t1 > tmin) { tmin = t1; axis = i; sign = s; }
                    if (t2 < tmax) tmax = t2;
                    if (tmin > tmax) return false;
                }
                if (tmin <= 0f) return false;
                t = tmin;
                hit.normal = Axis(axis, sign);
                hit.point = Clamp(o + d * t, c.c - c.half, c.c + c.half);
            }
            hit.distance = t;
            return true;
        }

        internal static bool Touch(Collider c, Vector3 p, float r)
        {
            return (p - Nearest(c, p)).magnitude <= Math.Max(c.r, 0f) + r;
        }

        // A sphere's centre, or the point of a box nearest p.
        internal static Vector3 Nearest(Collider c, Vector3 p)
        {
            return c.r >= 0f ? c.c : Clamp(p, c.c - c.half, c.c + c.half);
        }

        // Overlap of two shapes, with a contact point and the normal pointing from b toward a.
        static bool Contact(Collider a, Collider b, out Vector3 point, out Vector3 normal)
        {
            if (a.r < 0f && b.r >= 0f)
            {
                bool hit = Contact(b, a, out point, out normal);
                normal = -normal;
                return hit;
            }
            if (a.r >= 0f && b.r >= 0f)
            {
                Vector3 d = a.c - b.c;
                float m = d.magnitude;
                normal = m > 1e-6f ? d / m : Vector3.up;
                point = b.c + normal * b.r;
                return m <= a.r + b.r;
            }
            Vector3 min = b.c - b.half, max = b.c + b.half, ah = a.r < 0f ? a.half : Vector3.zero;
            if (a.r >= 0f)
            {
                point = Clamp(a.c, min, max);
                float m = (a.c - point).magnitude;
                if (m > 1e-6f)
                {
                    normal = (a.c - point) / m;
                    return m <= a.r;
                }
            }
            // Two boxes, or a sphere whose centre is inside the box: out through the face of least depth.
            Vector3 lo = Max(min, a.c - ah), hi = Min(max, a.c + ah);
            point = (lo + hi) * 0.5f;
            normal = Vector3.up;
            float least = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Get(lo, i) > Get(hi, i)) return false;
                float down = Get(a.c, i) + Get(ah, i) - Get(min, i), up = Get(max, i) - Get(a.c, i) + Get(ah, i);
                if (down < least) { least = down; normal = Axis(i, -1f); }
                if (up < least) { least = up; normal = Axis(i, 1f); }
            }
            return true;
        }

        // An unordered pair of colliders, compared by reference.
        class Pair
        {
            public Collider a, b;
            public bool trigger;

            public override bool Equals(object o)
            {
                Pair q = (Pair)o;
                return (ReferenceEquals(a, q.a) && ReferenceEquals(b, q.b)) || (ReferenceEquals(a, q.b) && ReferenceEquals(b, q.a));
            }

            public override int GetHashCode() { return RuntimeHelpers.GetHashCode(a) ^ RuntimeHelpers.GetHashCode(b); }
        }

        static HashSet<Pair> touching = new HashSet<Pair>();

        // Called by the frame loop after LateUpdate: trigger enter/stay/exit and collision enter for overlapping pairs.
        internal static void Simulate()
        {
            // Here every pair is tested whatever their layers, without Unity's layer collision
            // matrix, and with no Rigidbody needed on either collider, which Unity requires before
            // it sends these messages.
            List<Collider> live = Live(AllLayers);
            HashSet<Pair> now = new HashSet<Pair>();
            List<Action> sends = new List<Action>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    Vector3 p, n;
                    if (!Contact(a, b, out p, out n)) continue;
                    Pair pair = new Pair { a = a, b = b, trigger = a.isTrigger || b.isTrigger };
                    bool was = touching.Contains(pair);
                    now.Add(pair);
                    if (pair.trigger)
                    {
                        string m = was ? "OnTriggerStay" : "OnTriggerEnter";
                        Queue(sends, a, m, b);
                        Queue(sends, b, m, a);
                    }
                    else if (!was)
                    {
                        Queue(sends, a, "OnCollisionEnter", Hit(b, p, n));
                        Queue(sends, b, "OnCollisionEnter", Hit(a, p, -n));
                    }
                }
            // A pair is dropped without OnTriggerExit when one of them was disabled, deactivated or destroyed, as in Unity.
            HashSet<Collider> alive = new HashSet<Collider>(live);
            foreach (Pair q in touching)
            {
                if (q.trigger && !now.Contains(q) && alive.Contains(q.a) && alive.Contains(q.b))
                {
                    Queue(sends, q.a, "OnTriggerExit", q.b);
                    Queue(sends, q.b, "OnTriggerExit", q.a);
                }
            }
            touching = now;
            foreach (Action send in sends) send();
        }

        // Messages go out after all pairs are found; a receiver deactivated meanwhile gets none.
        static void Queue(List<Action> sends, Collider to, string message, object arg)
        {
            sends.Add(() => { if (to != null && to.gameObject.activeInHierarchy) EngineHost.Send(to.gameObject, message, arg); });
        }

        static Collision Hit(Collider other, Vector3 point, Vector3 normal)
        {
            return new Collision { gameObject = other.gameObject, contacts = new[] { new ContactPoint { point = point, normal = normal } } };
        }

        static float Get(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }

        static Vector3 Axis(int i, float s) { return new Vector3(i == 0 ? s : 0f, i == 1 ? s : 0f, i == 2 ? s : 0f); }

        static Vector3 Clamp(Vector3 p, Vector3 min, Vector3 max) { return Max(min, Min(p, max)); }

        static Vector3 Min(Vector3 a, Vector3 b) { return new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z)); }

        static Vector3 Max(Vector3 a, Vector3 b) { return new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z)); }
    }
}
