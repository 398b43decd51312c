// Stand-in for Unity's colliders and Physics, part of the plain stand-in engine that lets the
// scripts run without Unity: sphere colliders, gravity as a setting, and RaycastAll.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        /// <summary>
        /// Each active collider the ray enters within maxDistance, in the order they were added;
        /// one the ray starts inside is not hit.
        /// </summary>
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
        {
            var hits = new List<RaycastHit>();
            direction = direction.normalized;
            foreach (var sphere in Engine.components.OfType<SphereCollider>())
            {
                Vector3 fromCenter = origin - sphere.transform.position;
                float along = Dot(fromCenter, direction);
                float outside = Dot(fromCenter, fromCenter) - sphere.radius * sphere.radius;
                float discriminant = along * along - outside;
                if (!sphere.gameObject.activeInHierarchy || outside <= 0 || discriminant < 0)
                {
                    continue;
                }
                float distance = -along - (float)System.Math.Sqrt(discriminant);
                if (distance >= 0 && distance <= maxDistance)
                {
                    hits.Add(new RaycastHit { collider = sphere, distance = distance });
                }
            }
            return hits.ToArray();
        }

        static float Dot(Vector3 a, Vector3 b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }
    }
}
