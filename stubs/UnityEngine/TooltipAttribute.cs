// Stand-in for the Unity engine's [Tooltip] attribute, which only the editor reads.
namespace UnityEngine
{
    public class TooltipAttribute : System.Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }
}
