/*
 * Handles the out-of-money overlay by opening the client's wallet dialog on its coins page instead
 * of drawing a view of its own; it is a plain class, not a Unity component, and receives its
 * presenter at construction.
 */
using UnityEngine;
using com.selmeren.client.data.player;
using com.selmeren.client.gui.ugui;
using UnityEngine.UI;
using TMPro;
using com.selmeren.util;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.content.dialogs.wallet;

namespace com.selmeren.client.content.dialogs.view
{
    public class OutOfMoneyOverlayViewPhone : IOutOfMoneyOverlayView
        , IView
    {
        private readonly OutOfMoneyOverlay presenter;

        public OutOfMoneyOverlayViewPhone(OutOfMoneyOverlay presenter)
        {
            this.presenter = presenter;
        }

        public void Show()
        {
            Env.GetClient().ShowWalletDialog(true, false, WalletDialog.dialogs.COINS);
        }
    }
}
