// Stand-in for the Unity engine's [HideInInspector] attribute, which only the editor reads.
namespace UnityEngine
{
    public class HideInInspectorAttribute : System.Attribute
    {
    }
}
