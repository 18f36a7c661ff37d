/*
 * Presenter for the opponent-search screen, built from the search_opponent prefab. It forwards
 * player slots, player count and visibility to its view, and the back button returns to the
 * WFPScreen passed to its constructor. setGameMode fills the jackpot hint with the points-needed
 * value looked up for the mode.
 */
using com.selmeren.client.content.screens.main.game.wfp.view;
using com.selmeren.client.data.player;
using System;
using com.selmeren.client;
using com.selmeren.util;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using com.selmeren.client.content.screens.main.game.wfp;
using DG.Tweening;

namespace games.renranex.client.hybrid
{
    public class YALFPScreen : HybridPresenter<YALFPScreenView>, ILFPview
    {
        WFPScreen wfpScreen;

        public Transform transform {
            get { return view.transform; }
        }

        public YALFPScreen(WFPScreen wfpScreen) : base("game/search_opponent")
        {
            this.wfpScreen = wfpScreen;
        }

        protected override void Init(YALFPScreenView view)
        {
            view.Init(this);
        }

        public void backButtonPressed()
        {
            wfpScreen.Back(); 
        }

        public void SetVisible(bool visible)
        {
            // The view is reset only when it is being hidden, so it starts from a clean state the
            // next time it appears.
            if (!visible)
            {
                view.Reset();
            }
            view.SetVisible(visible);
        }

        public void SetParent(Transform transform, bool wordPositionStay)
        {
            view.transform.SetParent(transform, wordPositionStay);
        }

        public void updateHolderForPlayer(int i, BasicPlayer player)
        {
            view.updateHolderForPlayer(i, player);
        }

        public void setMaxPlayersCount(int maxPlayers)
        {
            view.SetPlayerCount(maxPlayers);
        }

        public void setGameMode(int mode)
        {
            // Mode 0 reads JACKPOT_NORMAL_POINTS and any other mode reads JACKPOT_TRIPPLE_POINTS.
            // The number found replaces the points placeholder in the localized text.
            var pointsText = Env.GetString("LB_POINTS_TO_WIN_JACKPOT").Replace("<points>", Convert.ToString(Env.GetInt(mode==0 ? "JACKPOT_NORMAL_POINTS" : "JACKPOT_TRIPPLE_POINTS")));
            view.SetPointsToWinJackPot(pointsText);
        }
    }


}
