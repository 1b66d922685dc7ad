// Stand-in for the ad and analytics service: no ad is shown; each event and ad call prints one
// line, and LoadScene hands on to the scene manager.
using UnityEngine;
using UnityEngine.SceneManagement;

public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void SetBattleRoyalEvent(string eventName)
    {
        print("Ads: event " + eventName);
    }

    public void SetEventBattleRoyalRank(int rank)
    {
        print("Ads: rank " + rank);
    }

    public void OnHomeButton()
    {
        print("Ads: home button");
    }

    public void OnReplayButton()
    {
        print("Ads: replay button");
    }

    public void LoadScene(string sceneName)
    {
        print("Ads: load scene " + sceneName);
        SceneManager.LoadScene(sceneName);
    }
}
