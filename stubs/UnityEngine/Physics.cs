// Stand-in for the engine's physics and navigation (Collider, SphereCollider, Rigidbody, Physics,
// RaycastHit, Collision, AI.NavMeshAgent): every collider is a sphere about its object's position,
// bodies move by their velocity with no gravity, and agents walk straight to their destination.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;

        /// <summary>
        /// A push away from position, weaker with distance and none past radius, lifted by
        /// upwardsModifier: a force over one fixed step.
        /// </summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            float distance = Vector3.Distance(transform.position, explosionPosition);
            if (distance > explosionRadius)
            {
                return;
            }
            Vector3 away = (transform.position - (explosionPosition - Vector3.up * upwardsModifier)).normalized;
            velocity = velocity + away * (explosionForce * (1 - distance / explosionRadius) / mass * Time.fixedDeltaTime);
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public class Collision
    {
        public Vector3 relativeVelocity;
    }

    public static class Physics
    {
        static HashSet<KeyValuePair<SphereCollider, SphereCollider>> touching = new HashSet<KeyValuePair<SphereCollider, SphereCollider>>();

        /// <summary>
        /// The nearest collider the ray meets within maxDistance; one the ray starts in is passed
        /// over.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 along = direction.normalized;
            bool found = false;
            foreach (SphereCollider sphere in Host.Live<SphereCollider>())
            {
                Vector3 toCentre = sphere.transform.position - origin;
                float ahead = Vector3.Dot(toCentre, along);
                float squaredGap = sphere.radius * sphere.radius - (Vector3.Dot(toCentre, toCentre) - ahead * ahead);
                if (toCentre.magnitude <= sphere.radius || ahead < 0 || squaredGap < 0)
                {
                    continue;
                }
                float distance = ahead - (float)System.Math.Sqrt(squaredGap);
                if (distance <= maxDistance && (!found || distance < hitInfo.distance))
                {
                    found = true;
                    hitInfo = new RaycastHit { collider = sphere, point = origin + along * distance, distance = distance };
                }
            }
            return found;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Host.Live<SphereCollider>().Where(s => Vector3.Distance(s.transform.position, position) <= radius + s.radius).ToArray<Collider>();
        }

        /// <summary>
        /// Moves the bodies, then sends the trigger and collision messages of the step.
        /// </summary>
        internal static void Step()
        {
            foreach (Rigidbody body in Host.Live<Rigidbody>())
            {
                body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
            }
            List<SphereCollider> spheres = Host.Live<SphereCollider>();
            HashSet<KeyValuePair<SphereCollider, SphereCollider>> now = new HashSet<KeyValuePair<SphereCollider, SphereCollider>>();
            for (int i = 0; i < spheres.Count; i++)
            {
                for (int j = i + 1; j < spheres.Count; j++)
                {
                    SphereCollider a = spheres[i], b = spheres[j];
                    if (a.gameObject == b.gameObject || Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius)
                    {
                        continue;
                    }
                    KeyValuePair<SphereCollider, SphereCollider> pair = new KeyValuePair<SphereCollider, SphereCollider>(a, b);
                    now.Add(pair);
                    bool was = touching.Contains(pair);
                    if (a.isTrigger || b.isTrigger)
                    {
                        // Trigger messages go out whether or not either object has a Rigidbody;
                        // the engine sends them only when at least one of the two has one.
                        Both(a, b, was ? "OnTriggerStay" : "OnTriggerEnter", b, a);
                    }
                    else if (!was && (a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null))
                    {
                        Collision hit = new Collision { relativeVelocity = Velocity(a) - Velocity(b) };
                        // Only OnCollisionEnter is sent here; the engine also sends
                        // OnCollisionStay while contact lasts and OnCollisionExit when it ends.
                        Both(a, b, "OnCollisionEnter", hit, hit);
                    }
                }
            }
            foreach (KeyValuePair<SphereCollider, SphereCollider> pair in touching.Where(p => !now.Contains(p) && (p.Key.isTrigger || p.Value.isTrigger)))
            {
                Both(pair.Key, pair.Value, "OnTriggerExit", pair.Value, pair.Key);
            }
            touching = now;
        }

        static Vector3 Velocity(Collider part)
        {
            Rigidbody body = part.GetComponent<Rigidbody>();
            return body == null ? Vector3.zero : body.velocity;
        }

        static void Both(Collider a, Collider b, string message, object toA, object toB)
        {
            if (a.gameObject.live)
            {
                Host.Send(a.gameObject, message, toA);
            }
            if (b.gameObject.live)
            {
                Host.Send(b.gameObject, message, toB);
            }
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Component
    {
        public float speed = 3.5f;
        Vector3 destination;
        bool hasDestination;
        bool stopped;

        public void SetDestination(Vector3 target)
        {
            destination = target;
            hasDestination = true;
        }

        public void Stop()
        {
            stopped = true;
        }

        public void Resume()
        {
            stopped = false;
        }

        /// <summary>
        /// Walks straight towards the destination at speed and halts there.
        /// </summary>
        internal void Move()
        {
            if (stopped || !hasDestination)
            {
                return;
            }
            Vector3 left = destination - transform.position;
            float step = speed * Time.deltaTime;
            // Moves at full speed from the first frame and leaves the rotation unchanged; the
            // engine's agent speeds up by its acceleration and by default turns to face where it
            // walks.
            transform.position = left.magnitude <= step ? destination : transform.position + left.normalized * step;
        }
    }
}
