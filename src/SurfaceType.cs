using UnityEngine;

/// <summary>
/// Which miss effect a shot shows on this collider.
/// </summary>
public class SurfaceType : MonoBehaviour
{
    public Surface TypeOfSurface;
}
