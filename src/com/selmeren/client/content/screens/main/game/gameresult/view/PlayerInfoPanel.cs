/*
 * Builds and wires one player's panel inside a result row. Create loads the prefab, and init fills
 * it from the round entry: the avatar and name, a score panel from GameResultScreen and a medals
 * panel (both under the additional-info area), the winnings panel and an add-buddy button.
 * Afterwards the owning row forwards vote, animation, view-switch and size calls here.
 * switchPlayerInfo chooses whether medals or score are shown, and setVote reacts only to this
 * panel's own player.
 */
using com.selmeren.client.content.screens.main.game.gameresult;
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;
using com.selmeren.util;
using com.selmeren.util.support;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Color = com.selmeren.util.support.Color;
using UIImage = UnityEngine.UI.Image;

namespace com.selmeren.client.content.screens.main.game.gameresult.view
{
    public class PlayerInfoPanel : RectTransformPanel
    {
        public static readonly Color MY_BG = new Color(0xFDF7A9);

        /// <summary>
        /// This overload uses a 205-wide info area; PersonalEntryNoWinning asks for 250 instead.
        /// </summary>
        public static PlayerInfoPanel Create(bool money, SRoundResult.Entry entry, GameResultScreen gameResults)
        {
            return Create(money, entry, 205, gameResults);
        }

        public static PlayerInfoPanel Create(bool money, SRoundResult.Entry entry, int infoPanelWidth, GameResultScreen gameResults)
        {
            var panel = Env.GetPrefab2<PlayerInfoPanel>("GameResults/PlayerInfoPanel");
            panel.init(money, entry, infoPanelWidth, gameResults);

            return panel;
        }

        [SerializeField]
        TextMeshProUGUI nameLabel;

        [SerializeField]
        AvatarImageSquare avatar;

        [SerializeField]
        MultiImage voteIcon;

        [SerializeField]
        UIImage background;

        [SerializeField]
        Button addBuddy;

        [SerializeField]
        RectTransform additionalInfo;

        [SerializeField]
        WinningsInfoPanel winningsInfo;

        protected ResultsPanel.EntrySize size;

        string entryName;
        SRoundResult.Entry entry;
        GameResultScreen gameResults;
        MedalsPanel medalsPanel;
        GameResultScreen.AbstractGameResultsInfoPanel gameResultsInfo;

        private void init(bool money, SRoundResult.Entry entry, int infoPanelWidth, GameResultScreen gameResults)
        {
            this.gameResults = gameResults;
            this.entry = entry;

            entryName = entry.name;

            // A case-insensitive match with the local player's name marks this as the viewer's own
            // panel. That flag shapes the winnings display and hides the add-buddy button.
            var mine = entry.name.EqualsIgnoreCase(Env.GetMe().getName());

            // The vote icon stays hidden until a matching vote arrives through setVote.
            voteIcon.SetVisible(false);

            var avatarItem = Env.GetPlayer(entry.name);
            Env.GetClient().ApplyAvatar(avatar, entry.name, -1);
            nameLabel.text = entry.name;

            gameResultsInfo = gameResults.createGameResultsInfo(entry, avatarItem);
            gameResultsInfo.transform.SetParent(additionalInfo, false);

            medalsPanel = MedalsPanel.Create(avatarItem, infoPanelWidth);
            medalsPanel.transform.SetParent(additionalInfo, false);

            var hasYourEntry = gameResults.hasYourEntry();
            winningsInfo.Init(money, entry, mine, hasYourEntry, gameResults);

            // The buddy button appears only for other human players (not the local player or
            // either robot name) who are not yet buddies. Such players see it visible and
            // clickable.
            if (!mine &&
                !entry.name.EqualsIgnoreCase(DefaultValues.ROBOT_NAME) && !entry.name.EqualsIgnoreCase("ROBOT2"))
            {
                addBuddy.SetVisible(Env.GetBuddy(entry.name) == null);
                addBuddy.interactable = Env.GetBuddy(entry.name) == null;
            }
            else
            {
                addBuddy.SetVisible(false);
            }

            // Clicking sends a message carrying the entry's name and then disables the button, so
            // further clicks on this panel do nothing.
            addBuddy.onClick.AddListener(() => {
                    Env.GetClient().addMsg(new Msg.Str(356, entry.name));
                    addBuddy.interactable = false;
                }
            );

            // A player who left is shown at once as rejecting the next round.
            if (entry.left)
            {
                setVote(entry.name, false);
            }
        }

        /// <summary>
        /// Every panel in every row receives this call; only the panel whose name matches
        /// case-insensitively changes, showing the ready icon for true and the reject icon for
        /// false.
        /// </summary>
        public void setVote(string name, bool nextRound)
        {
            if (entryName.EqualsIgnoreCase(name))
            {
                voteIcon.SetSpriteName(nextRound ? "icon_nextround_ready.png" : "icon_nextround_reject.png");
                voteIcon.SetVisible(true);
            }
        }

        public void startAnimations(int delay)
        {
            winningsInfo.startGainAnimation(delay);
        }

        /// <summary>
        /// Any type other than MEDALS and SCORE hides both panels.
        /// </summary>
        public void switchPlayerInfo(GameResultScreen.ResultType type)
        {
            medalsPanel.SetVisible(type == GameResultScreen.ResultType.MEDALS);
            gameResultsInfo.SetVisible(type == GameResultScreen.ResultType.SCORE);
        }

        public void setSize(ResultsPanel.EntrySize size)
        {
            gameResultsInfo.setSize(size);
            medalsPanel.setSize(size);
            winningsInfo.setSize(size);
        }

        public void SetBackground(Color color)
        {
            background.color = color;
        }
    }
}
