/*
 * Presenter for the local player's info panel. The constructor subscribes to changes of
 * Env.GetMe(), and each change is pushed into the view. Clicks on the view's coin button and
 * avatar open the wallet's coins page and the user tooltip.
 */
using com.selmeren.client.content.dialogs.wallet;
using com.selmeren.client.content.tablet.view;
using com.selmeren.client.data;
using com.selmeren.client.data.list;
using com.selmeren.client.data.player;
using com.selmeren.util;

namespace com.selmeren.client.content.tablet
{
    internal sealed class PlayerInfoPanel : SimplePresenter<PlayerInfoPanelView>, ItemListener
    {
        public PlayerInfoPanel() 
        {
            Env.GetMe().addListener(this);
        }

        public void AddCoinsButtonClick()
        {
            Env.GetClient().ShowWalletDialog(false, false, WalletDialog.dialogs.COINS);
        }

        public void itemChanged(Item item)
        {
            // A changed item that isn't a BasicPlayer would throw InvalidCastException here.
            var player = (BasicPlayer) item;
            View.SetPlayerInfo(player);
        }

        public void AvatarClick()
        {
            Env.GetClient().contentPane.showUserTooltip(Env.GetMe());
        }

        protected override PlayerInfoPanelView CreateView()
        {
            return PlayerInfoPanelView.Create(this);
        }
    }
}
