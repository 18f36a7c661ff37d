/*
 * Represents one player's row on the result screens as a serializable group of inspector-assigned
 * widgets, not a component. It is filled either from a round-result entry or from a live YAPlayer.
 * The round-result path shows name, coins, experience, one-based place and score. The live-player
 * path shows name, moves left, a done check, a given position and the card total. Both load the
 * avatar by name through the client, and Reset hides the winner effect and clears the avatar.
 */
using DG.Tweening;
using com.selmeren.client;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.data.player;
using games.renranex.common.cmd;
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.util;
using TMPro;

namespace games.renranex.client.hybrid
{
    [System.Serializable]
    public class YAPortraitResultScreenEntry
    {
        [SerializeField]
        private Transform container;

        [SerializeField]
        private Transform winnersInfoContainer;

        [SerializeField]
        private TextMeshProUGUI name;

        [SerializeField]
        private AvatarImageSquare avatar;

        [SerializeField]
        private Image avatarFrame;

        [SerializeField]
        private TextMeshProUGUI positionLabel;

        [SerializeField]
        private Image iconCheck;

        [SerializeField]
        private TextMeshProUGUI scoreLabel;

        [SerializeField]
        private TextMeshProUGUI turnsLabel;

        [SerializeField]
        private TextMeshProUGUI coinsWin;

        [SerializeField]
        private TextMeshProUGUI expWin;

        [SerializeField]
        private GameObject winnerAnimation;

        public YAPortraitResultScreenEntry()
        {
        }

        public void UpdateInfo(SRoundResult.Entry baseInfo, YAResultEntry rdEntry)
        {
            // Unity's object-to-bool conversion is false for an unassigned or destroyed label, so
            // optional widgets are simply skipped.
            if (name)
            {
                name.text = baseInfo.name;
            }

            if (coinsWin)
                coinsWin.text = UIUtils.moneyToString(baseInfo.gainMoney, false);

            if (expWin) 
                expWin.text = baseInfo.gainExp + "";

            if (positionLabel)
            {
                // Place is zero-based in the message, so place 0 is shown as "1".
                positionLabel.text = (baseInfo.place + 1) + "";
            }

            if (scoreLabel)
            {
                // rdEntry must not be null whenever a score label is assigned.
                scoreLabel.text = rdEntry.scores + "";
            }
            
            Env.GetClient().ApplyAvatar(avatar, baseInfo.name);
        }

        /// <summary>
        /// name, avatar and scoreLabel are used here without checks, so any view calling this
        /// overload must assign them.
        /// </summary>
        public void UpdateInfo(YAPlayer player, int playerScorePosition = 0)
        {
            name.text = player.Name;
            Env.GetClient().ApplyAvatar(avatar, player.Name);

            if (turnsLabel)
            {
                turnsLabel.text = player.getCard().getMovesLeft() + "";
            }

            if (iconCheck != null)
            {
                // The check icon appears only once the player has no moves left.
                iconCheck.SetVisible(player.getCard().getMovesLeft() == 0);
            }
            if (positionLabel != null)
            {
                positionLabel.text = playerScorePosition + "";
            }
            scoreLabel.text = player.getCard().getTotalPoints() + "";
        }

        public void ShowWinnerAnimation()
        {
            if (winnerAnimation != null)
            {
                winnerAnimation.SetVisible(true);
            }
        }

        public void ShowWinnersInfo(bool show)
        {
            if (winnersInfoContainer != null)
            {
                winnersInfoContainer.SetVisible(show);
            }
        }

        public void SetActive(bool active)
        {
            if (container != null)
            {
                container.SetVisible(active);
            }
        }

        public void Reset()
        {
            if (winnerAnimation != null)
            {
                winnerAnimation.SetVisible(false);
            }
            // avatar is reset unconditionally, so it must be assigned for every entry.
            avatar.ResetAvatar();
        }
    }
}
