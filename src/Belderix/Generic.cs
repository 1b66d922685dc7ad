/*
 * Holds the shared game data and the inventory icon list, reached through Instance once Awake has
 * run; each Awake overwrites Instance.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Belderix
{
    public class Generic : MonoBehaviour
    {
        public static Generic Instance;

        /// <summary>
        /// gameData.playerInfo is the player's own Info; the battle royale scene sets it to the
        /// first fighter.
        /// </summary>
        public GameData gameData = new GameData();
        /// <summary>
        /// Looked up by type through getCurrentDetail, so with duplicate types only the first entry
        /// counts.
        /// </summary>
        public InventoryDetail ivDetail = new InventoryDetail();

        void Awake()
        {
            Instance = this;
        }

        [System.Serializable]
        public class GameData
        {
            public CharacterDB.Info playerInfo;
        }

        [System.Serializable]
        public class InventoryDetail
        {
            public List<Detail> details = new List<Detail>();

            /// <summary>
            /// The first detail of that type; null when the list holds none.
            /// </summary>
            public Detail getCurrentDetail(Enum.InventoryType type)
            {
                return details.Find(detail => detail.type == type);
            }
        }

        [System.Serializable]
        public class Detail
        {
            public Enum.InventoryType type;
            public Sprite ivSprite;
        }
    }
}
