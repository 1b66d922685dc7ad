// Stand-in for the Unity engine's [Space] attribute, which only the editor reads.
namespace UnityEngine
{
    public class SpaceAttribute : System.Attribute
    {
    }
}
