/*
 * Presenter for the game's control panel. The claim button's press goes up to BTGameScreen.Claim,
 * and the game screen drives the view back through these methods: locking the claim button for a
 * time, playing or stopping the can-claim animation, and resetting it.
 */
using com.selmeren.bingotournament.client.content.screens.game.view;
using com.selmeren.client;
using com.selmeren.client.content.screens.main.game;
using com.selmeren.util;

namespace com.selmeren.bingotournament.client.content.screens.game
{
    sealed class BTControlsPanel : Presenter<BTControlsPanelView>
    {

        private BTGameScreen gameScreen;

        public BTControlsPanel(BTGameScreen gameScreen)
        {
            this.gameScreen = gameScreen;
            view = BTControlsPanelView.Create(this);
        }

        public void Claim()
        {
            gameScreen.Claim();
        }

        /// <summary>
        /// The lock duration is passed through to the view unchanged.
        /// </summary>
        public void LockClaimButton(int timeMS)
        {
            view.LockClaimButton(timeMS);
        }

        public void ShowCanClaimAnimation()
        {
            view.ShowCanClaimAnimation();
        }

        public void HideCanClaimAnimation()
        {
            view.HideCanClaimAnimation();
        }

        public void Reset()
        {
            view.Reset();
        }
    }
}
