/*
 * Counts enemy kills: each EnemyKilled call adds one to enemiesKilled.
 */
using UnityEngine;

namespace Belderix
{
    public class MissionHandler : MonoBehaviour
    {
        public int enemiesKilled;

        public void EnemyKilled()
        {
            enemiesKilled++;
        }
    }
}
