// Stand-in for the Unity engine's Sprite: an image asset with a name, no pixels.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
