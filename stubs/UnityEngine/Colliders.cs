// Stand-in for Unity's Collider, SphereCollider, BoxCollider and CharacterController (plain stand-in: spheres and world-axis-aligned boxes).
namespace UnityEngine
{
    public enum CollisionFlags { None = 0, Sides = 1 }

    public class Collider : Component
    {
        bool m_Enabled = true;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isTrigger;

        // World shape, refreshed by Shape() before each test: centre, sphere radius (-1 for a box), box half size.
        internal Vector3 c, half;
        internal float r = -1f;

        internal virtual void Shape() { }

        internal void Sphere(Vector3 center, float radius)
        {
            c = transform.TransformPoint(center);
            r = radius * System.Math.Abs(transform.lossyScale.x);
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal override void Shape() { Sphere(center, radius); }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override void Shape()
        {
            Vector3 s = transform.lossyScale;
            c = transform.TransformPoint(center);
            half = new Vector3(System.Math.Abs(size.x * s.x), System.Math.Abs(size.y * s.y), System.Math.Abs(size.z * s.z)) * 0.5f;
            r = -1f;
        }
    }

    // Acts as a sphere of its radius at its centre; Move stops just short of the first solid collider in the way,
    // and does not move into one it already touches.
    public class CharacterController : Collider
    {
        const float Skin = 0.01f;

        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;

        internal override void Shape() { Sphere(center, radius); }

        public CollisionFlags Move(Vector3 motion)
        {
            float dist = motion.magnitude;
            if (dist < 1e-6f) return CollisionFlags.None;
            Shape();
            Vector3 dir = motion / dist;
            float best = dist;
            bool blocked = false;
            RaycastHit hit;
            foreach (Collider o in Physics.Live(-1))
            {
                if (o == this || o.isTrigger) continue;
                // A collider already touched at the start is passed only by a move that leads out of it,
                // or when it holds the centre (as a tank's own body holds its mover's).
                if (Physics.Touch(o, c, r))
                {
                    Vector3 away = c - Physics.Nearest(o, c);
                    if ((o.r >= 0f && away.magnitude < o.r) || Vector3.Dot(dir, away) >= 0f) continue;
                    best = 0f;
                    blocked = true;
                    break;
                }
                if (Physics.Sweep(o, c, dir, r, out hit) && hit.distance < best + Skin)
                {
                    best = hit.distance;
                    blocked = true;
                }
            }
            if (blocked) best = System.Math.Max(0f, best - Skin);
            transform.position = transform.position + dir * best;
            return blocked ? CollisionFlags.Sides : CollisionFlags.None;
        }
    }
}
