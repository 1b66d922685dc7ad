using UnityEngine;

/// <summary>
/// A fighter's health, on its root. At zero it is no longer alive and the Animator in its children
/// gets the Dead flag that TDKAI_Brain waits for.
/// </summary>
public class Health : MonoBehaviour
{
    public float health = 100;
    public bool alive = true;

    [PunRPC]
    public void Takedamage(float damage)
    {
        health -= damage;
        if (health > 0 || !alive)
            return;
        alive = false;
        Animator anim = GetComponentInChildren<Animator>();
        if (anim)
        {
            anim.SetBool("Dead", true);
        }
    }

    [PunRPC]
    public void Takedamage(float damage, int shooterViewID)
    {
        Takedamage(damage);
    }
}
