// Stand-in for the Unity engine's AudioSource: there is no sound device here, so a shot plays
// nothing.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
        }
    }
}
