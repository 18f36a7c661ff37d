/*
 * Timer that shows minutes and seconds as four separate digit labels.
 */
using System;
using UnityEngine;

namespace games.renranex.client.panels.partymode
{
    public class YANoSpinTimer : com.selmeren.client.components.JTimer
    {
        [SerializeField]
        private TMPro.TextMeshProUGUI minA;
        [SerializeField]
        private TMPro.TextMeshProUGUI minB;
        [SerializeField]
        private TMPro.TextMeshProUGUI secA;
        [SerializeField]
        private TMPro.TextMeshProUGUI secB;

        protected override void updateSeconds(int time, bool init = false)
        {
            // For 754 seconds: 12 minutes gives minA 1 and minB 2, and 34 seconds gives secA 3 and
            // secB 4. At 100 or more minutes, minA holds more than one digit.
            var finalminA = time / 60 / 10;
            var finalMinB = time / 60 % 10;

            var finalsecA = (time % 60) / 10;
            var finalSecB = (time % 60) % 10;

            minA.text = Convert.ToString(finalminA);
            minB.text = Convert.ToString(finalMinB);
            secA.text = Convert.ToString(finalsecA);
            secB.text = Convert.ToString(finalSecB);
        }
    }
}
