/*
 * Countdown timer whose display writes the remaining whole seconds as two-digit minutes and
 * seconds into two text labels. The labels are set in the inspector or through Init.
 */
using com.selmeren.client.components;
using TMPro;
using UnityEngine;

namespace games.renranex.client.panels.partymode
{
    public class RoundTimer : JTimer
    {
        [SerializeField] private TextMeshProUGUI min;
        [SerializeField] private TextMeshProUGUI sec;

        public void Init(TextMeshProUGUI min, TextMeshProUGUI sec)
        {
            this.min = min;
            this.sec = sec;
        }

        protected override void updateSeconds(int time, bool init = false)
        {
            // Example: 754 s gives 12 minutes and 34 seconds, so the labels read "12" and "34". At
            // 100 minutes or more, fm reaches 10 and the minutes label gets three digits.
            long fm = time / 60 / 10;
            long lm = time / 60 % 10;
            long fs = time % 60 / 10;
            long ls = time % 60 % 10;
            min.text = System.Convert.ToString(fm) + System.Convert.ToString(lm);
            sec.text = System.Convert.ToString(fs) + System.Convert.ToString(ls);
        }
    }
}
