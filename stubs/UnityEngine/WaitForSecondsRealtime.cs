// Stand-in for the Unity engine's WaitForSecondsRealtime: a coroutine waits this many unscaled
// seconds, so it runs on while timeScale is 0.
namespace UnityEngine
{
    public class WaitForSecondsRealtime
    {
        internal float seconds;

        public WaitForSecondsRealtime(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
