/*
 * Hands kill-feed data on to the pvpKilled widget that the scene sets in this serialized field.
 */
using UnityEngine;

namespace Belderix
{
    public class GameplayUI : MonoBehaviour
    {
        [SerializeField]
        BattleRoyal.pvpKilled pvpKilled;

        public void ShowPVPKilled(BattleRoyal.pvpKilled.Data data)
        {
            pvpKilled.Show(data);
        }
    }
}
