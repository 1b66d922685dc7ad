// Stand-in for Photon's PhotonNetwork: with one client, a networked object is made and removed here.
using UnityEngine;

public static class PhotonNetwork
{
    /// <summary>
    /// A new GameObject named after the prefab, at that place.
    /// </summary>
    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
    {
        var networked = new GameObject(prefabName);
        networked.transform.position = position;
        networked.transform.rotation = rotation;
        return networked;
    }

    public static void Destroy(GameObject targetGo)
    {
        Object.Destroy(targetGo);
    }
}
