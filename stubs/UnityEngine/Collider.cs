// Stand-in for the Unity engine's Collider: only the members that this project calls.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }
}
