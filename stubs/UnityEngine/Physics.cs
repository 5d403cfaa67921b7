// Stand-in for Unity's physics: Physics.gravity, Raycast against axis-aligned BoxColliders, and a Rigidbody that the PlayerLoop integrates (no collisions).
namespace UnityEngine
{
    public enum ForceMode
    {
        Force,
        Acceleration,
        Impulse,
        VelocityChange,
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public float distance { get; internal set; }
    }

    // Axis-aligned box at transform.position + center, of the given size; rotation and scale are ignored.
    public class BoxCollider : Component
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public static class Physics
    {
        /// <summary>
        /// Fixed here; Unity's Physics.gravity can also be set.
        /// </summary>
        public static Vector3 gravity => new Vector3(0f, -9.81f, 0f);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            bool found = false;
            foreach (GameObject go in GameObject.live)
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0)
                {
                    continue;
                }
                foreach (BoxCollider box in go.GetComponents<BoxCollider>())
                {
                    Vector3 min = go.transform.position + box.center - box.size / 2f;
                    Vector3 max = min + box.size;
                    if (Slab(origin, d, min, max, out float t, out Vector3 n) && t <= maxDistance && (!found || t < hitInfo.distance))
                    {
                        found = true;
                        hitInfo = new RaycastHit { point = origin + d * t, normal = n, distance = t };
                    }
                }
            }
            return found;
        }

        // Entry distance of the ray into the box; a ray starting inside the box does not hit it, as in Unity.
        static bool Slab(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float t, out Vector3 normal)
        {
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            normal = default;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (ds[i] == 0f)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i])
                    {
                        t = 0f;
                        return false;
                    }
                    continue;
                }
                float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
                if (t1 > t2)
                {
                    (t1, t2) = (t2, t1);
                }
                if (t1 > enter)
                {
                    enter = t1;
                    float s = ds[i] > 0f ? -1f : 1f;
                    normal = i == 0 ? new Vector3(s, 0f, 0f) : i == 1 ? new Vector3(0f, s, 0f) : new Vector3(0f, 0f, s);
                }
                exit = t2 < exit ? t2 : exit;
            }
            t = enter;
            return enter >= 0f && enter <= exit;
        }
    }

    // Forces and torques are summed and applied at the next fixed step; angular acceleration is torque / mass.
    public sealed class Rigidbody : Component
    {
        Vector3 acceleration;
        Vector3 velocityChange;
        Vector3 angularAcceleration;

        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1f;
        public bool useGravity { get; set; } = true;

        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);

        public void AddForce(Vector3 force, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force:
                    acceleration += force / mass;
                    break;
                case ForceMode.Acceleration:
                    acceleration += force;
                    break;
                case ForceMode.Impulse:
                    velocityChange += force / mass;
                    break;
                default:
                    velocityChange += force;
                    break;
            }
        }

        public void AddForceAtPosition(Vector3 force, Vector3 position)
        {
            AddForce(force);
            AddTorque(Vector3.Cross(position - transform.position, force));
        }

        public void AddTorque(Vector3 torque) => angularAcceleration += torque / mass;

        internal void Step(float dt)
        {
            velocity += velocityChange + (acceleration + (useGravity ? Physics.gravity : Vector3.zero)) * dt;
            // No drag or angular drag is applied; a Unity Rigidbody damps spin by default (angular
            // drag 0.05), so rotation here never slows.
            angularVelocity += angularAcceleration * dt;
            acceleration = velocityChange = angularAcceleration = Vector3.zero;
            transform.position += velocity * dt;
            float w = angularVelocity.magnitude;
            if (w > 0f)
            {
                Quaternion q = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
                float n = Mathf.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
                transform.rotation = new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
            }
        }
    }
}
