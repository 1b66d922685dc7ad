// Stand-in for the Unity engine's NavMeshHit: only the members that this project calls.
namespace UnityEngine.AI
{
    public struct NavMeshHit
    {
        public Vector3 position;
    }
}
