using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Belderix
{
    public class GameController : MonoBehaviour
    {
        public static GameController Instance;

        /// <summary>
        /// Enemies fire only while this is set.
        /// </summary>
        public bool IsAlertEnemy;
        public GameObject mainPlayer;
        public MissionHandler missionHandler;
        public GameplayUI gameplayUI;

        public CharacterDB.Info Info;
        /// <summary>
        /// Every fighter of the match, the player's own Info among them.
        /// </summary>
        public List<CharacterDB.Info> Info_AI = new List<CharacterDB.Info>();

        void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Most kills first; fighters with as many kills keep their order.
        /// </summary>
        public void SortListByKill()
        {
            Info_AI = Info_AI.OrderByDescending(info => info.Kill).ToList();
        }

        /// <summary>
        /// 1-based place of that name in Info_AI, so call it after SortListByKill.
        /// </summary>
        public int GetRankBuyKill(string name)
        {
            return Info_AI.FindIndex(info => info.name == name) + 1;
        }
    }
}
