// Stand-in for the Unity engine's CanvasRenderer: a UI element's place in the hierarchy; nothing is drawn.
namespace UnityEngine
{
    public class CanvasRenderer : Component
    {
    }
}
