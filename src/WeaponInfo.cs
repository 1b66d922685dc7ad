using UnityEngine;

/// <summary>
/// A gun's settings and firing state, on the gun; TDKAI_Brain reads and writes them.
/// </summary>
public class WeaponInfo : MonoBehaviour
{
    [HideInInspector]
    public GameObject GunUser;
    public Transform bulletspawn;
    public float Damage = 20;
    public float fireRate = .1f;
    [HideInInspector]
    public float nextFire;
    public int AmmoLeft = 30;
    public AudioClip gunShot;
    [HideInInspector]
    public bool Setreload;

    [Header("Recoil")]
    public float recoilAmount = .05f;
    public float recoilRecoverTime = .2f;
    [HideInInspector]
    public float currentRecoilZPos;
    [HideInInspector]
    public float currentRecoilZPosV;

    [Header("Spray")]
    [Tooltip("The widest scatter of a shot on each axis, in degrees")]
    public float spread = 1f;
    [HideInInspector]
    public float XRotation;
    [HideInInspector]
    public float YRotation;

    /// <summary>
    /// Scatters the next shot: bulletspawn turns by a random angle within spread on each axis.
    /// </summary>
    public void BulletSpray()
    {
        XRotation = Random.Range(-spread, spread);
        YRotation = Random.Range(-spread, spread);
        bulletspawn.localRotation = Quaternion.Euler(XRotation, YRotation, 0);
    }
}
