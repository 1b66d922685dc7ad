// Stand-in for the Unity engine's RaycastHit: only the members that this project calls.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public Vector3 normal;

        public Transform transform
        {
            get { return collider.transform; }
        }

        public Rigidbody rigidbody
        {
            get { return collider.GetComponent<Rigidbody>(); }
        }
    }
}
