/*
 * Fills the suggested-game dialog with three option rows: game mode, player count and bet, using
 * inherited mode, players and bet values. Sprites depend on screen orientation. Any nonzero mode
 * is shown and tracked as triple mode, and zero as normal.
 */
using com.selmeren.client;
using com.selmeren.client.content.screens.main.game.creategame;
using com.selmeren.client.content.screens.main.game.creategame.view;
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.client.nio.cmd;
using com.selmeren.util;
using UnityEngine;

namespace games.renranex.client.panels
{
    public class YASuggestedGameDialog : SuggestedGameDialog
    {
        public YASuggestedGameDialog(SUnqueue m) : base(m)
        {
        }

        protected override void createOptions()
        {
            SuggestedOptionPanel view = SuggestedOptionPanel.Create();

            // In landscape every row uses a small icon, and the mode row reuses the players icon.
            // In portrait the mode icon follows the mode.
            string spriteMode = !Env.GetClient().IsPortrait
                ? "icon_players_small"
                : mode != 0
                    ? "Icon_btn_big_triplemode"
                    : "Icon_btn_big_normalmode";
            string spritePlayers = !Env.GetClient().IsPortrait ? "icon_players_small" : "icon_players";
            string spriteBet = !Env.GetClient().IsPortrait ? "icon_coins_small" : "icon_coins_medium";

            view.Init(spriteMode, spritePlayers, spriteBet, Env.GetString("LB_GAME_MODE"),
                Env.GetString(DefaultKeySet.LB_PLAYERS), Env.GetString("LB_BET"),
                Env.GetString(mode != 0
                    ? "LB_TRIPLE_MODE"
                    : "LB_NORMAL_MODE"),
                players.ToString(), UIUtils.moneyToString(bet, true));

            // The built panel is placed under the inherited peer panel.
            peer.Panel.AddChildAndReset(view.RectTransform);
        }

        protected override string GetModeNameForTracker(int mode)
        {
            return mode != 0 ? "TRIPLE" : "NORMAL";
        }
    }
}
