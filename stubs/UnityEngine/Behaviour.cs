// Stand-in for the Unity engine's Behaviour: only the members that this project calls.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        public bool enabled = true;
    }
}
