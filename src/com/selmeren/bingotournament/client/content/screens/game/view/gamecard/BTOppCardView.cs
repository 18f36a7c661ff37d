/*
 * Read-only view of the opponent's card: a row-major cell array fed by SetCell and by claimed and
 * marked bit arrays indexed the same way. The middle cell is skipped by every loop. It has no
 * click handling, and Create only loads the prefab. ShowFalseClaim reports an opponent's false
 * claim with a visible countdown.
 */
namespace com.selmeren.bingotournament.client.content.screens.game.view.gamecard
{
    using com.selmeren.client;
    using com.selmeren.client.gui.ugui;
    using System.Collections;
    using UnityEngine;
    using com.selmeren.bingotournament.client.data;

    internal sealed class BTOppCardView : RectTransformPanel
    {
        [SerializeField] BTOppCardCellView[] cells;
        [SerializeField] ClaimMessageView claimMessage;

        public static BTOppCardView Create(BTOppCard presenter)
        {
            var view = Env.GetPrefab2<BTOppCardView>("Game/opp_card");
            return view;
        }

        public void SetCell(int i, int j, int num)
        {
            // Same indexing as the player card: row 1, column 4 is cell 9.
            cells[i * 5 + j].SetNumber(num);
        }

        public void SetClaimed(BitArray claimed)
        {
            for (var i = 0; i < cells.Length; i++)
            {
                if (i == Const.CELL_IN_THE_MIDDLE_INDEX)
                {
                    continue;
                }
                cells[i].SetClaimed(claimed[i]);
            }
        }

        public void SetMarked(BitArray marked)
        {
            for (var i = 0; i < cells.Length; i++)
            {
                if (i == Const.CELL_IN_THE_MIDDLE_INDEX)
                {
                    continue;
                }
                cells[i].SetMarked(marked[i]);
            }
        }

        public void Reset()
        {
            // Leaves every cell but the middle at 0, unmarked and with the unclaimed sprite, ready
            // for the next card.
            for (var i = 0; i < cells.Length; i++)
            {
                if (i == Const.CELL_IN_THE_MIDDLE_INDEX)
                {
                    continue;
                }
                var cell = cells[i];
                cell.SetNumber(0);
                cell.SetMarked(false);
                cell.SetClaimed(false);
            }
        }

        public void ShowFalseClaim(int duration)
        {
            // The timer is shown here and counts down duration milliseconds until the message
            // hides.
            claimMessage.Show(
                Env.GetString(BTKeySet.LB_FALSE_CLAIM),
                duration,
                true);
        }
    }
}
