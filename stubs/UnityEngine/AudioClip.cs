// Stand-in for the Unity engine's AudioClip: an asset with a name.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
