/*
 * Presenter for the top bar. It stores whether the player is in a game: the settings button opens
 * the main menu in a game and the room list menu otherwise, and chat opens only in a game. It
 * listens to the player from Env.GetMe() to refresh the displayed player info. It owns a gift
 * timer that stays hidden until PostLoadingActions makes it visible, and PostReloadingActions
 * refreshes the timer and the sale button after a reload.
 */
using com.selmeren.client.content.dialogs.wallet;
using com.selmeren.client.content.header;
using com.selmeren.client.data;
using com.selmeren.client.data.list;
using com.selmeren.client.data.player;
using com.selmeren.client.content;
using com.selmeren.client.phone.view;
using com.selmeren.util;
using System;

namespace com.selmeren.client.phone {
    public class TopBar : SimplePresenter<TopBarView>, ItemListener  {
        private bool ingame = false;
        private GiftTimer giftTimer;

        /// <summary>
        /// The gift timer starts hidden and the home button inactive; later lifecycle calls change
        /// both.
        /// </summary>
        public TopBar(Action gitClaimAction=null) {
            giftTimer = new GiftTimer(view.GetGiftTimer(), gitClaimAction);
            giftTimer.setVisible(false);
            HomeButtonActive(false);
            Env.GetMe().addListener(this);
        }

        protected override TopBarView CreateView() {
            return TopBarView.Create<TopBarView>(this);
        }

        public virtual void ShowSettings() {
            if (ingame) {
                MainMenu.Instance.ShowMainMenu();
            } else {
                MainMenu.Instance.ShowRoomListMenu();
            }
        }

        /// <summary>
        /// Outside a game this does nothing.
        /// </summary>
        public virtual void ShowChat() {
            if (ingame) {
                Env.GetClient().GetContentPane<ContentPanePhone>().ShowChat();
            }
        }

        public virtual void ShowMyProfile() {
            // Opens the player's own profile tooltip at position 0,0.
            Env.GetClient().contentPane.showUserTooltip(0, 0, Env.GetMe(), false);
        }

        public virtual void ShowWalletDialog() {
            Env.GetClient().ShowWalletDialog(false, false, WalletDialog.dialogs.COINS);
        }

        /*
         * get notify after my player info was changed
         */
        public void itemChanged(Item item) {
            BasicPlayer p = (BasicPlayer)item;
            View.SetPlayerInfo(p);
        }

        public void SetIngame(bool ingame) {
            this.ingame = ingame;
            View.SetIngame(ingame);
        }

        /// <summary>
        /// The mode is applied before the view is shown, so it appears in the right state.
        /// </summary>
        public void Show(bool ingame) {
            SetIngame(ingame);
            View.Show();
        }

        public void Hide() {
            View.Hide();
        }

        public void PostLoadingActions() {
            giftTimer.UpdateViewMode();
            giftTimer.setVisible(true);
        }

        public void PostReloadingActions() {
            giftTimer.UpdateViewMode();
            // The sale button follows the SALE_ACTIVE setting, which defaults to false.
            View.ShowSaleButton(Env.GetBoolean(DefaultKeySet.SALE_ACTIVE, false));
        }

        public void HomeButtonActive(bool show) {
            View.ShowHomeBtn(show);
        }

        public void LeaveRoom() {
            MainMenu.Instance.LeaveRoomAction();
        }

        /// <summary>
        /// Empty here; subclasses override it to react to the friend request count.
        /// </summary>
        public virtual void OnNumOfFriendRequests(int numOfRequests) { }
    }
}
