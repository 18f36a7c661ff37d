/*
 * Shows up to three pot amounts: Create resets all three labels to a dash, and initWinnings writes
 * the first amounts formatted as money.
 */
using com.selmeren.client.gui;
using TMPro;
using UnityEngine;

namespace games.renranex.client.parts
{
    public class YAWinningsPart : MonoBehaviour
    {
        private const int MAX_WINNINGS_NUM = 3;
        [SerializeField]
        private TextMeshProUGUI[] potLabels = new TextMeshProUGUI[MAX_WINNINGS_NUM];

        public void Create()
        {
            for (int i = 0; i < MAX_WINNINGS_NUM; i++)
            {
                potLabels[i].text = "-";
            }
        }

        public void initWinnings(long[] winnings)
        {
            for (int i = 0; i < winnings.Length; i++)
            {
                // Amounts after the third are ignored; a shorter array leaves the remaining labels
                // unchanged.
                if (i == MAX_WINNINGS_NUM)
                {
                    break;
                }
                potLabels[i].text = UIUtils.moneyToString(winnings[i]);
            }
        }
    }
}
