/*
 * Shows a character's flag and name from its Info. SetDetail does not write the health text or the
 * health filler.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Belderix
{
    public class HealthBar : MonoBehaviour
    {
        [SerializeField]
        Text nameText;
        [SerializeField]
        Text healthText;
        [SerializeField]
        Image healthFiller;
        [SerializeField]
        Image flagIcon;

        public void SetDetail(CharacterDB.Info info)
        {
            flagIcon.sprite = info.flag;
            nameText.text = info.name;
        }
    }
}
