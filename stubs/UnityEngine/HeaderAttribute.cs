// Stand-in for the Unity engine's [Header] attribute, which only the editor reads.
namespace UnityEngine
{
    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
