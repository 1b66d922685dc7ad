/*
 * Runs the end-of-match screen for a battle-royal round: on Start it wires the Continue, Home and
 * Replay buttons, shows the summary panel and starts a countdown. It then fills the summary from
 * the player's Info and starts a coroutine that builds the kill-sorted scoreboard rows while that
 * panel is still hidden. The first button press, or the countdown running out, swaps the summary
 * for the scoreboard and sets Time.timeScale to 0. A Home or Replay press on the scoreboard
 * restores the time scale and loads another scene through AdsManager.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Belderix.BattleRoyal
{
    public class GameEnd : MonoBehaviour
    {
        /// <summary>
        /// Reading this property also refreshes the countdown text. Elapsed time is Time.time minus
        /// startTime, and the label shows endTime minus elapsed with format "0", so 3.6 s elapsed
        /// of 10 shows "6". It returns true once elapsed reaches endTime.
        /// </summary>
        bool IsTimeEnd
        {
            get
            {
                currentTime = Time.time - startTime;
                timerText.text = (endTime - currentTime).ToString("0");
                if (currentTime >= endTime)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Inspector-bound image and text slots for the result panel, all written by SetSummary.
        /// </summary>
        [System.Serializable]
        public class Summary
        {
            [Header("TopBar")]
            [Space]
            public Image Flag;
            public Text Name; public Text Tag;
            public Text Rank; public Text MaxNo;

            [Header("MiddleBar")]
            [Space]
            public Text Rank1;
            public Text Kill; public Text Reward;
            public Text Bonus; public Text Xp;
            public Text GlobalRank;
        }
        /// <summary>
        /// Holds the winner and player highlight panels and the row prefab and container used by
        /// Record.
        /// </summary>
        [System.Serializable]
        public class ScoreBoard
        {
            [Header("Winner")]
            [Space]
            public Image wFlag;
            public Text wName; public Text wScore;
            [Header("Player")]
            [Space]
            public Image pFlag;
            public Text pName; public Text pScore;
            [Header("Board")]
            [Space]
            [SerializeField]
            private GameObject recordPrefab;
            [SerializeField]
            private CanvasRenderer recordGroup;
            /// <summary>
            /// Each read instantiates a new row under recordGroup, resets its scale to one and
            /// activates it, so read it once per row and keep the returned reference.
            /// </summary>
            public GameObject Record
            {
                get
                {
                    GameObject tempObject = Instantiate(recordPrefab, recordGroup.transform);
                    tempObject.transform.localScale = Vector3.one;
                    tempObject.SetActive(true);
                    return tempObject;
                }
            }
        }

        [Header(".............Summary.......")]
        [SerializeField]
        GameObject summaryObject;
        [SerializeField]
        Summary summary;
        CharacterDB.Info playerInfo;

        [Header(".............ScoreBoard.......")]
        [SerializeField]
        GameObject scoreBoardObject;
        [SerializeField]
        ScoreBoard scoreBoard;

        [Header("Buttons")]
        [Space]
        public Button Continue;
        public Button Home;
        public Button Replay;

        /// <summary>
        /// Start returns at once when this is set, so listeners and coroutines are set up at most
        /// once. Because the field is serialized, it can already be true from the inspector.
        /// </summary>
        [SerializeField]
        bool IsDone;
        /// <summary>
        /// Seconds of scaled time before the countdown ends.
        /// </summary>
        float endTime = 10;
        float startTime;
        float currentTime;
        Text timerText;

        void SetSummary()
        {
            GameController.Instance.IsAlertEnemy = false;

            int tempRank = 1;
            playerInfo = Generic.Instance.gameData.playerInfo;
            GameController.Instance.Info = playerInfo;
            // The sort must come before the rank lookup and before SetScoreBoard starts, because
            // both depend on the order of Info_AI.
            GameController.Instance.SortListByKill();

            summary.Flag.sprite = playerInfo.flag;
            summary.Name.text = playerInfo.name;
            tempRank = GameController.Instance.GetRankBuyKill(playerInfo.name);
            summary.Tag.text = tempRank == 1 ? "WINNER WINNER CHICKEN DINNER" : "BETTER LUCK NEXT TIME !";
            // Format "00" pads to two digits: rank 3 of 20 players shows "#03" and "/20".
            summary.Rank.text = "#" + tempRank.ToString("00");
            summary.Rank1.text = "#" + tempRank.ToString("00");
            summary.MaxNo.text = "/" + GameController.Instance.Info_AI.Count.ToString("00");
            summary.Kill.text = playerInfo.Kill.ToString("00");
            // Rewards come from kill count: 3 kills give reward 450, bonus 250 and xp 40.
            summary.Reward.text = (playerInfo.Kill * 150).ToString("00");
            summary.Bonus.text = (playerInfo.Kill * 50 + 100).ToString("00");
            summary.Xp.text = (playerInfo.Kill * 10 + 10).ToString("00");
            // The integer Random.Range excludes its upper bound, so this shows a value from 1 to
            // 499.
            summary.GlobalRank.text = UnityEngine.Random.Range(1, 500).ToString("00");
            // Rows are built in the background while scoreboardObject is still inactive.
            StartCoroutine(SetScoreBoard());
            AdsManager.Instance.SetBattleRoyalEvent("End");
            BattleRoyalManager.Instance.SetKillEvent();
            AdsManager.Instance.SetEventBattleRoyalRank(tempRank);
        }

        /// <summary>
        /// Walks Info_AI in its sorted order, so list position is the shown rank. Waiting 0.05 s
        /// of real time per row makes rows appear one by one, also while the scoreboard pauses time.
        /// </summary>
        IEnumerator SetScoreBoard()
        {
            int tempRank = 1;
            foreach (var item in GameController.Instance.Info_AI)
            {
                var tempRecord = scoreBoard.Record;
                tempRecord.name = tempRank.ToString();
                tempRecord.transform.GetChild(0).GetComponent<Image>().sprite = item.flag;
                tempRecord.transform.GetChild(1).GetComponent<Text>().text = item.name;
                tempRecord.transform.GetChild(2).GetComponent<Text>().text = tempRank.ToString("00");
                tempRecord.transform.GetChild(3).GetComponent<Text>().text = item.Kill.ToString("00");
                tempRecord.transform.GetChild(4).GetComponent<Text>().text = (item.Kill * 150).ToString("00");
                tempRecord.transform.GetChild(5).GetComponent<Text>().text = item.IsDied ? "KIllED" : "ALIVE";
                // The player's row is found by name alone and highlighted by enabling the row's
                // own Image.
                if (item.name == playerInfo.name)
                {
                    tempRecord.GetComponent<Image>().enabled = true;
                }
                if (tempRank == 1)
                {
                    scoreBoard.wFlag.sprite = item.flag;
                    scoreBoard.wName.text = item.name;
                    scoreBoard.wScore.text = (item.Kill * 50 + 100).ToString("00");
                }
                else if (tempRank == 2)
                {
                    scoreBoard.pFlag.sprite = item.flag;
                    scoreBoard.pName.text = item.name;
                    scoreBoard.pScore.text = (item.Kill * 50 + 100).ToString("00");
                }
                yield return new WaitForSecondsRealtime(0.05f);
                tempRank++;
            }
            // When the player did not win, the player panel shows the player's own data. When the
            // player did win, it keeps the runner-up.
            if (scoreBoard.wName.text != playerInfo.name)
            {
                scoreBoard.pFlag.sprite = playerInfo.flag;
                scoreBoard.pName.text = playerInfo.name;
                scoreBoard.pScore.text = (playerInfo.Kill * 50 + 100).ToString("00");
            }
            StopCoroutine("SetScoreBoard");
        }


        void OnContinueButtonClick()
        {
            OnHomeButtonClick();
        }

        void OnHomeButtonClick()
        {
            // Works in two steps. A press while the summary is showing swaps to the scoreboard and
            // pauses time. A press on the scoreboard sets timeScale back to 1 before loading
            // MainMenu, since the time scale is global and the next scene would otherwise start
            // paused.
            if (!summaryObject.activeInHierarchy)
            {
                // Without an AdsManager instance, a press on the scoreboard does nothing.
                if (AdsManager.Instance)
                {
                    Time.timeScale = 1;
                    AdsManager.Instance.OnHomeButton();
                    AdsManager.Instance.LoadScene("MainMenu");
                    gameObject.SetActive(false);
                }
            }
            else
            {
                summaryObject.SetActive(false);
                scoreBoardObject.SetActive(true);
                // Hiding Continue also stops Counter from switching panels again when its
                // countdown ends.
                Continue.gameObject.SetActive(false);
                Time.timeScale = 0;
            }
        }
        void OnReplayButtonClick()
        {
            // Same two-step flow as Home, but the second press loads "Gameplay".
            if (!summaryObject.activeInHierarchy)
            {
                if (AdsManager.Instance)
                {
                    Time.timeScale = 1;
                    AdsManager.Instance.OnReplayButton();
                    AdsManager.Instance.LoadScene("Gameplay");
                    gameObject.SetActive(false);
                }
            }
            else
            {
                summaryObject.SetActive(false);
                scoreBoardObject.SetActive(true);
                Continue.gameObject.SetActive(false);
                Time.timeScale = 0;
            }
        }




        void Start()
        {
            if (IsDone)
                return;
            IsDone = true;

            Continue.onClick.AddListener(() => OnContinueButtonClick());
            Home.onClick.AddListener(() => OnHomeButtonClick());
            Replay.onClick.AddListener(() => OnReplayButtonClick());

            // The summary must be active before SetSummary runs, because the Home and Replay
            // handlers branch on whether it is still active.
            summaryObject.SetActive(true);
            scoreBoardObject.SetActive(false);
            StartCoroutine(Counter());

            SetSummary();
        }

        IEnumerator Counter()
        {
            startTime = Time.time;
            currentTime = 0;
            // The countdown is drawn on the Continue button's own label.
            timerText = Continue.GetComponentInChildren<Text>();

            // WaitUntil checks IsTimeEnd once per frame. While timeScale is 0, Time.time stops
            // advancing and the countdown freezes.
            yield return new WaitUntil(() => IsTimeEnd);
            timerText.text = "CONTINUE";
            // Advances to the scoreboard only if no button press has already hidden Continue.
            if (Continue.gameObject.activeInHierarchy)
                OnHomeButtonClick();
            StopCoroutine("Counter");
        }
    }
}
