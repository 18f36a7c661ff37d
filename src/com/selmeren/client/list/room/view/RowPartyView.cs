/*
 * Builds a row showing a room's jackpot progress as a fill bar and an amount/limit label, plus the
 * join price.
 */
using com.selmeren.client.data;
using com.selmeren.client.data.room;
using com.selmeren.client.gui;
using com.selmeren.util;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.list.room.view {
    public class RowPartyView : MonoBehaviour {
        [SerializeField]
        private TextMeshProUGUI labelCost;
        [SerializeField]
        private TextMeshProUGUI labelFiller;
        [SerializeField]
        private Image progressBar;
        [SerializeField]
        private Image progressFiller;

        public static RowPartyView Create(Room room) {
            RowPartyView view = Env.GetPrefab2<RowPartyView>("Room/RowParty");
            // Fill is jackpot divided by jackpotLimit: 300 of 1000 gives 0.3 and is shown, while
            // 150 of 1000 gives 0.15 and the filler is hidden, since it appears only above 0.2.
            var partialFillAmount = (float) room.jackpot / (float) room.jackpotLimit;
            view.progressFiller.fillAmount = partialFillAmount;
            view.progressFiller.SetVisible(partialFillAmount > 0.2F);
            view.labelFiller.text = UIUtils.moneyToString(room.jackpot, true) + "/" + UIUtils.moneyToString(room.jackpotLimit, true);
            view.labelCost.text = UIUtils.moneyToString(room.joinPrice, true);
            return view;
        }
    }
}
