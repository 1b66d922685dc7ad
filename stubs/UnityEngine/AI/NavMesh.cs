// Stand-in for the Unity engine's NavMesh: the whole ground (y = 0) is the built-in Walkable area,
// area 0; there are no other areas.
using System;

namespace UnityEngine.AI
{
    public static class NavMesh
    {
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit();
            if ((areaMask & 1) == 0 || Math.Abs(sourcePosition.y) > maxDistance)
                return false;
            hit.position = new Vector3(sourcePosition.x, 0, sourcePosition.z);
            return true;
        }

        public static int GetAreaFromName(string areaName)
        {
            return areaName == "Walkable" ? 0 : -1;
        }
    }
}
