/*
 * Displays one kill-feed entry. Show copies the killer and victim names, both flags and the weapon
 * sprite from a Data carrier onto the entry's text and image fields.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Belderix.BattleRoyal
{
    public class pvpKilled : MonoBehaviour
    {
        [SerializeField]
        Text killer;
        [SerializeField]
        Image killerFlag;

        [SerializeField]
        Text killed;
        [SerializeField]
        Image killedFlag;

        [SerializeField]
        Image weapon;

        public void Show(Data tempData)
        {
            killer.text = tempData.killer;
            killed.text = tempData.killed;
            killerFlag.sprite = tempData.killerFlag;
            killedFlag.sprite = tempData.killedFlag;
            weapon.sprite = tempData.weapon;
        }

        /// <summary>
        /// A plain value holder, built by CharacterDB.ShowKill and read once by Show.
        /// </summary>
        public class Data
        {
            public string killer;
            public Sprite killerFlag;
            public Sprite weapon;

            public string killed;
            public Sprite killedFlag;
        }
    }
}
