using UnityEngine;

/// <summary>
/// A vehicle's health, on its collider beside a PhotonView.
/// </summary>
public class CarHealth : MonoBehaviour
{
    public float health = 500;

    [PunRPC]
    public void Takedamage(float damage)
    {
        health -= damage;
    }
}
