// Stand-in of Unity's physics queries: every collider is a sphere centred on its object; there is
// no physics step.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction / direction.magnitude;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        // Every collider of an active object that the ray meets within maxDistance, one that the
        // ray starts inside included.
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                Vector3 oc = ray.origin - c.transform.position;
                float b = oc.x * ray.direction.x + oc.y * ray.direction.y + oc.z * ray.direction.z;
                float disc = b * b - (oc.sqrMagnitude - c.radius * c.radius);
                if (disc < 0f)
                {
                    continue;
                }
                float exit = -b + (float)Math.Sqrt(disc);
                float entry = Math.Max(0f, -b - (float)Math.Sqrt(disc));
                if (exit >= 0f && entry <= maxDistance)
                {
                    hits.Add(new RaycastHit { collider = c, distance = entry });
                }
            }
            return hits.ToArray();
        }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
        {
            return RaycastAll(new Ray(origin, direction), maxDistance);
        }
    }
}
