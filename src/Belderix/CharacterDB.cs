/*
 * Builds characters for a match and handles kills. getRandomInfo gives each new Info a name not
 * yet used by this component, a random flag and zero kills. ShowKill updates both fighters' Info
 * and sends a kill-feed entry, with the weapon sprite looked up by inventory type, to the gameplay
 * UI. The GetPickUpItem overloads create pickup objects at a world position using the prefab's own
 * rotation.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Belderix
{
    public class CharacterDB : MonoBehaviour
    {
        [SerializeField]
        private List<Sprite> flags;
        [SerializeField]
        private Inventory.PickUpItem pickUpItemPrefab;

        string[] namesList =
        {
            "eNemYx", "PePperoni22", "suspekt28", "gabby14", "konkXx95", "pHOnY32", "sleezzX93", "wasteBASKET7",
            "tARGET32", "xxXXXx94", "geldiing2", "STORK420", "TOUCANxx", "spaRRow2", "oXx", "badg3r", "oyst3r93",
            "h0und8xxx", "doV3", "sh4rk", "r4v3n", "din0s4ur", "go0s3", "li0nXXx", "tuckerxOxo", "mimi", "sophieee",
            "h4rleyyy", "sim0n", "s4lem87", "soCKx", "MINKA54", "naLA92", "lafaYYette90", "loki", "chilliiZ",
            "precious1", "koda", "rocc00", "prince55", "aurora034", "spence085", "m0LLiee23", "coDy", "bandi2",
            "brunswick232", "tobiie", "sasss101", "rubben3", "hollieee574"
        };

        /// <summary>
        /// Names already given out by getRandomName during this component's lifetime, so no two
        /// generated characters share a name.
        /// </summary>
        List<string> currentNameList = new List<string>();

        [System.Serializable]
        public class Info
        {
            public string name;
            public Sprite flag;
            public int Kill;
            public bool IsDied;
        }
        [System.Serializable]
        public class Damage
        {
            public float value;
            public Info info;
            public Enum.InventoryType weapon;
            public BattleRoyal.AI enemy;
        }

        /// <summary>
        /// Each read builds a new Info and reserves another name, so read it once per character.
        /// </summary>
        public Info getRandomInfo
        {
            get
            {
                var info = new Info()
                {
                    name = getRandomName(),
                    flag = getRandomFlag(),
                    Kill = 0
                };
                return info;
            }
        }

        public void ShowKill(Info killer,Info killed,Enum.InventoryType _weapon)
        {
            // The killer and victim objects are changed in place, so the scoreboard and rank
            // lookups see the new kill counts and death flags.
            killer.Kill++;
            killed.IsDied = true;
            GameController.Instance.gameplayUI.ShowPVPKilled(new BattleRoyal.pvpKilled.Data()
            {
                killed = killed.name,
                killedFlag = killed.flag,
                weapon = Generic.Instance.ivDetail.getCurrentDetail(_weapon).ivSprite,
                killer = killer.name,
                killerFlag = killer.flag
            });
        }

        /// <summary>
        /// Tries the first list entry, then draws random entries until it finds one not in
        /// currentNameList, and records the name it picks.
        /// </summary>
        string getRandomName()
        {
            string tempName = namesList[0];
            while (currentNameList.Contains(tempName))
            {
                tempName = namesList[Random.Range(0, namesList.Length)];
            }
            currentNameList.Add(tempName);
            return tempName;
        }
        /// <summary>
        /// Flags are not reserved, so several characters can share the same flag.
        /// </summary>
        Sprite getRandomFlag()
        {
            return flags[Random.Range(0, flags.Count)];
        }


        public Inventory.PickUpItem GetPickUpItem(Vector3 WorldPosition)
        {
            return Instantiate(pickUpItemPrefab, WorldPosition, pickUpItemPrefab.transform.rotation);
        }
        public Inventory.PickUpItem GetPickUpItem(Vector3 WorldPosition, List<Enum.InventoryType> itemsList)
        {
            var tempPickUp = Instantiate(pickUpItemPrefab, WorldPosition, pickUpItemPrefab.transform.rotation);
            // Sets the given item list with ModelType.None. The single-argument overload leaves
            // the prefab's own setup unchanged.
            tempPickUp.SetPickUpItem(itemsList, Inventory.PickUpItem.ModelType.None);
            return tempPickUp;
        }
    }
}
