using UnityEngine;

/// <summary>
/// The part of the enemy's animator controller that the brain rests on: layer 2 plays the shoot
/// state while the brain's fireMode is on.
/// </summary>
public class ShootAnimation : MonoBehaviour
{
    public TDKAI_Brain brain;

    void Update()
    {
        GetComponent<Animator>().Play(brain.fireMode ? "Shoot Rifle" : "Idle", 2);
    }
}
