/*
 * An empty battle royale component with no state or behaviour.
 */
using UnityEngine;

namespace Belderix.BattleRoyal
{
    public class AI : MonoBehaviour
    {
    }
}
