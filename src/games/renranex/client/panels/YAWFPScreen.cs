/*
 * Adapts the waiting-for-players screen for this game by adding a game-mode row, a bet row and a
 * real-time flag. In portrait it creates a YALFPScreen and keeps a reference, so the mode,
 * player-holder and max-player updates reach it. In landscape it uses the generic LFPScreenView,
 * and those updates do nothing. Update refreshes the rows from the current game, or shows dashes
 * when there is none.
 */
using com.selmeren.client;
using com.selmeren.client.content.screens.main.game.wfp;
using com.selmeren.client.content.screens.main.game.wfp.view;
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using games.renranex.client.hybrid;
using games.renranex.common;
using UnityEngine;

namespace games.renranex.client.panels
{
    public class YAWFPScreen : WFPScreen
    {
        private YALFPScreen lookingForAplayerScreen;

        public YAWFPScreen()
        {
            // Row order matters: index 0 is the mode and index 1 is the bet, as read in Update.
            view.AddOption(SpriteManager.GetSprite("icon_players_small"), Env.GetString("LB_GAME_MODE"));
            view.AddOption(SpriteManager.GetSprite("icon_players_small"), Env.GetString("LB_BET"));
            view.AddExtraOption(Env.GetString("LB_REAL_TIME"));
        }

        public void SetGameMode(int mode)
        {
            if (lookingForAplayerScreen != null)
            {
                lookingForAplayerScreen.setGameMode(mode);
            }
        }

        protected override ILFPview CreateLfpScreen()
        {
            // Only the portrait view is remembered. The forwarding overrides below check for null
            // and do nothing otherwise.
            if (Env.GetClient().IsPortrait)
            {
                return lookingForAplayerScreen = new YALFPScreen(this);
            }

            return LFPScreenView.Create(this);
        }

        protected override void updateLFPScreenHolder(int i, BasicPlayer player)
        {
            if (lookingForAplayerScreen != null)
            {
                lookingForAplayerScreen.updateHolderForPlayer(i, player);
            }
        }

        protected override void setMaxPlayersCount(int maxPlayers)
        {
            if (lookingForAplayerScreen != null)
            {
                lookingForAplayerScreen.setMaxPlayersCount(maxPlayers);
            }
        }

        protected override void Update()
        {
            base.Update();
            if (current == null)
            {
                view.SetOptionValue(0, "-");
                view.SetOptionValue(1, "-");
                view.setExtraOption(0, false);
            }
            else
            {
                view.SetOptionValue(0, current.getType());
                view.SetOptionValue(1, UIUtils.moneyToString(current.getJoinPrice(), true));
                // current is cast to YAGame, and turn mode 1 ticks the real-time flag.
                view.setExtraOption(0, ((YAGame) current).getTurnMode() == 1);
            }
        }
    }
}
