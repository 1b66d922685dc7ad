// Stand-in for the Unity engine's [SerializeField] attribute, which only the editor reads.
namespace UnityEngine
{
    public class SerializeFieldAttribute : System.Attribute
    {
    }
}
