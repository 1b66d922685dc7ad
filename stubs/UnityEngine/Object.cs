// Stand-in for the Unity engine's UnityEngine.Object: only the members that this project calls.
namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original, (Transform)null);
            Transform place = copy is GameObject ? (copy as GameObject).transform : (copy as Component).transform;
            place.position = position;
            place.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// Clones the GameObject with its children and components; for a component, the clone's
        /// matching component is returned.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = source.Clone(parent);
            copy.name += "(Clone)";
            if (original is GameObject)
                return copy as T;
            return copy.components[source.components.IndexOf(original as Component)] as T;
        }

        public static void Destroy(Object obj, float t = 0)
        {
            if (obj)
                Engine.Destroy(obj, Time.time + t);
        }

        internal Object Copy()
        {
            return (Object)MemberwiseClone();
        }
    }
}
