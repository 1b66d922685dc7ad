// Stand-in for the Unity engine's Physics: only the members that this project calls. A ray meets
// each enabled collider as a sphere of its radius, and not one that it starts inside.
using System;

namespace UnityEngine
{
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray, out hitInfo, float.PositiveInfinity, -1);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach (GameObject gameObject in Engine.objects)
            {
                var collider = gameObject.GetComponent<CapsuleCollider>();
                if (collider == null || !collider.enabled || !gameObject.activeInHierarchy || (layerMask & 1 << gameObject.layer) == 0)
                    continue;
                Vector3 offset = ray.origin - collider.transform.position;
                float along = Vector3.Dot(offset, ray.direction);
                float outside = offset.sqrMagnitude - collider.radius * collider.radius;
                float square = along * along - outside;
                if (outside <= 0 || square < 0)
                    continue;
                float distance = -along - (float)Math.Sqrt(square);
                if (distance < 0 || distance > nearest)
                    continue;
                nearest = distance;
                hitInfo.collider = collider;
                hitInfo.point = ray.origin + ray.direction * distance;
                hitInfo.normal = (hitInfo.point - collider.transform.position).normalized;
            }
            return hitInfo.collider != null;
        }
    }
}
