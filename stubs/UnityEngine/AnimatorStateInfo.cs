// Stand-in for the Unity engine's AnimatorStateInfo: only the members that this project calls.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        string state;

        public AnimatorStateInfo(string state)
        {
            this.state = state;
        }

        public bool IsName(string name)
        {
            return state == name;
        }
    }
}
