// Stand-in for the Unity engine's CapsuleCollider: rays meet it as a sphere of this radius.
namespace UnityEngine
{
    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
    }
}
