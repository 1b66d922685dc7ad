/*
 * Keeps the last-awoken manager as Instance and reports the player's kill count to AdsManager as
 * an event named Kill_ plus the number, such as Kill_3.
 */
using UnityEngine;

namespace Belderix.BattleRoyal
{
    public class BattleRoyalManager : MonoBehaviour
    {
        public static BattleRoyalManager Instance;

        void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Reports the player's kills, read from GameController.Instance.Info.
        /// </summary>
        public void SetKillEvent()
        {
            AdsManager.Instance.SetBattleRoyalEvent("Kill_" + GameController.Instance.Info.Kill);
        }
    }
}
