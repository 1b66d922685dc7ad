// Stand-in for the Unity engine's WaitForSeconds: a coroutine waits this many scaled seconds.
namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
