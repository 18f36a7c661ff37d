/*
 * Display-only cell of the opponent's card with no button. It shows its number and uses the mark's
 * visibility for marked and its sprite (index 1) for claimed.
 */
namespace com.selmeren.bingotournament.client.content.screens.game.view.gamecard
{
    using com.selmeren.client.gui.ugui;
    using com.selmeren.util;
    using UnityEngine;
    using UnityEngine.UI;

    internal sealed class BTOppCardCellView : RectTransformPanel
    {
        [SerializeField]
        Text text;

        [SerializeField]
        MultiImage mark;

        public void SetNumber(int n)
        {
            text.text = n.ToString();
        }

        public void SetClaimed(bool b)
        {
            mark.SetSpriteIndex(b ? 1 : 0);
        }

        public void SetMarked(bool b)
        {
            mark.SetVisible(b);
        }
    }
}
