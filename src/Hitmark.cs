using UnityEngine;

/// <summary>
/// A hitbox: the Health it belongs to and the damage it adds to each hit.
/// </summary>
public class Hitmark : MonoBehaviour
{
    public Health HealthScript;
    public float DamageMultiplier;
}
