// Stand-in for the Unity engine's Rigidbody: only the members that this project calls. A force
// changes its velocity; nothing here moves it.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;

        public void AddForce(Vector3 force)
        {
            velocity = velocity + force * Time.deltaTime;
        }
    }
}
