/*
 * When TemporaryAI is set, removes a dead AI: every dead frame, Update schedules DestroyAI ten
 * seconds ahead, and any live frame cancels all pending calls. DestroyAI removes the tracker and
 * the object through Photon on the owning client, or locally with pickups shown when there is no
 * PhotonView.
 */
using UnityEngine;

public class TDKAI_Manager : MonoBehaviour
{
    public bool TemporaryAI;
    Health health;
    public GameObject Tracker;

    public float VisibleDistance = 250f;

	void Start ()
    {
        health = GetComponent<Health>();

	}
	
	
	void Update ()
    {


        if (TemporaryAI)
        {
            if (health.alive)
            {
                CancelInvoke("DestroyAI");
            }
            else
            {
                Invoke("DestroyAI",10);
            }
        }
    }


    void DestroyOffline()
    {
        Destroy(Tracker);
        Destroy(this.gameObject);
        if (GetComponent<AIFeatures>())
        {
            GetComponent<AIFeatures>().ShowPickUpItems();
        }
    }

    void DestroyOnline()
    {
        PhotonNetwork.Destroy(Tracker);
        PhotonNetwork.Destroy(this.gameObject);
    }

    public void DestroyAI()
    {
        if (GetComponent<PhotonView>())
        {
            if (GetComponent<PhotonView>().isMine)
            {
                DestroyOnline();
            }
        }
        else
        {
            DestroyOffline();
        }
    }
}
