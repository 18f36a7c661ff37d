/*
 * One clickable cell of the player's card. Init ties its button to a card, and each click toggles
 * the Marked state shown by the mark image. SetPattern and SetClaimed swap sprites, and claimed
 * cells stop taking clicks.
 */
namespace com.selmeren.bingotournament.client.content.screens.game.view.gamecard
{
    using com.selmeren.client;
    using com.selmeren.client.gui.ugui;
    using com.selmeren.util;
    using UnityEngine;
    using UnityEngine.UI;
    using com.selmeren.bingotournament.client.data;

    internal sealed class BTCardCellView : RectTransformPanel
    {
        [SerializeField] public Button button;
        [SerializeField] Text text1;
        [SerializeField] Text text2;

        [SerializeField] MultiImage background;
        [SerializeField] MultiImage mark;

        public bool Marked { get; private set; }

        public void Init(BTCard btCard)
        {
            // Clearing listeners first keeps repeated Init calls from stacking several handlers on
            // one click.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() =>
            {
                SetMarked(!Marked);
                Env.GetAudioSystem().play(BTKeySet.SFX_FILL_SCORE, 0.3f, -1, 1, false, 3);
                // The card is told only after the mark state has changed, so it sees the new
                // value.
                btCard.OnScratch();
            });
        }

        public void SetNumber(int n)
        {
            text1.text = n.ToString();
            text2.text = n.ToString();
        }

        public void Scratch()
        {
            Marked = !Marked;

            SetMarked(Marked);
        }

        public void SetPattern(bool p)
        {
            background.SetSpriteIndex(p ? 1 : 0);
        }

        public void SetClaimed(bool b)
        {
            mark.SetSpriteIndex(b ? 1 : 0);
            // A claimed cell can no longer be toggled by the player.
            button.interactable = !b;
        }

        public void SetMarked(bool b)
        {
            mark.SetVisible(b);
            Marked = b;
        }
    }
}
