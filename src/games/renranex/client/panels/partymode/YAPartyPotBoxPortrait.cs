/*
 * Portrait pot box that binds one numbered row of labels per balance slot and resets every slot to
 * empty.
 */
using com.selmeren.util;
using UnityEngine;

namespace games.renranex.client.panels.partymode
{
    public class YAPartyPotBoxPortrait : YAPartyPotBox
    {
        private TMPro.TextMeshProUGUI[] rowNumbers;

        public override void InitBalancesLabel(GameObject parent, int n)
        {
            // balancesText and balances come from the base class and are not sized here, so each
            // must already hold at least n entries.
            rowNumbers = new TMPro.TextMeshProUGUI[n];

            for (int i = 0; i < n; i++)
            {
                string view = "container/row_" + i;
                balancesText[i] = parent.GetChild<TMPro.TextMeshProUGUI>(view + "/balance");
                rowNumbers[i] = parent.GetChild<TMPro.TextMeshProUGUI>(view + "/num");
                // Row labels are 1-based, so row_0 shows "1".
                rowNumbers[i].text = (i + 1).ToString();

                balances[i] = -1;
                balancesText[i].text = "-";
            }
        }
    }
}
