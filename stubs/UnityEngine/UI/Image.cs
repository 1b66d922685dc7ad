// Stand-in for the Unity engine's UI Image: the sprite it shows; enabled says whether it shows.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}
