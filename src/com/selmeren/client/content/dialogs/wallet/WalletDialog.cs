/*
 * Presents the wallet shop with coin and membership tabs, and embeds a VideoItem panel and a
 * PaymentPopup. The constructor hands view and popup methods to the shared BillingController. A
 * purchase therefore runs from OnProductClick through the controller to ShowPaymentPopup, then on
 * to the popup's store and server callbacks. Show refreshes the video item and reports ad
 * availability each time the dialog opens. Dispose clears the controller's handlers and disposes
 * the view and the video item.
 */
using System;
using System.Collections.Generic;
using com.selmeren.billing;
using com.selmeren.client.content.dialogs.wallet.view;
using com.selmeren.client.data;
using com.selmeren.client.nio.elritec;
using com.selmeren.util;
using Plugins;
using Plugins.Facebook;
using UnityEngine;

namespace com.selmeren.client.content.dialogs.wallet
{
    public class WalletDialog : SimplePresenter<WalletDialogViewPhone>
    {
        public enum dialogs
        {
            COINS,
            MEMBERSHIP
        }

        /// <summary>
        /// Set when a purchase popup opens and cleared by Show; Hide uses it to decide whether to
        /// show the Facebook gift requests dialog.
        /// </summary>
        private bool buyItemCalled;
        private readonly PaymentPopup paymentPopup;

        public VideoItem videoItem;

        public WalletDialog()
        {
            videoItem = new VideoItem();
            // The video panel is added to the shop list before the view is initialized.
            view.AddShopItem(videoItem.View.RectTransform);
            
            view.Init(this);
            Logger.info("Constructing wallet dialog");
            paymentPopup = new PaymentPopup(this);
            InitWalletViewBillingEvents(view);
            PaymentPopupBillingEvents(paymentPopup);
        }

        private void InitWalletViewBillingEvents(IWalletDialogView view)
        {
            if (view != null)
            {
                // Plain assignment replaces any handler the controller held, so the most recently
                // constructed wallet dialog receives billing updates.
                BillingController.Instance.SelmeRenProductUpdated = view.SelmeRenProductAvaliable;
                BillingController.Instance.OnProductUpdateByStore = view.ProductsUpdatedByStore;
            }
            else
            {
                Debug.LogWarning("WalletDialog: view = null");
            }
        }

        private void PaymentPopupBillingEvents(PaymentPopup popup)
        {
            if (popup != null)
            {
                BillingController.Instance.OnStartBuyProduct = ShowPaymentPopup;
                BillingController.Instance.OnStorePurchaseComplete = paymentPopup.ProductStorePurchaseSucceeded;
                BillingController.Instance.PurchaseCanceled = paymentPopup.ProductPurchaseFailed;
                BillingController.Instance.OnBuyProductVerificationByServerComplate
                    = paymentPopup.ProductVerificationByServerSucceeded;
            }
            else
            {
                Debug.LogWarning("PaymentPopup == null");
            }
        }


        protected override WalletDialogViewPhone CreateView()
        {
            return WalletDialogViewPhone.Create();
        }

        public void OnProductClick(string id)
        {
            // Purchase clicks are dropped while the client is reconnecting.
            if (Env.IsReconnecting())
                return;
            
            BillingController.Instance.PurchaseProductWithID(id);
        }

        public void hideActiveInfoPopup()
        {
            HidePaymentPopup();
        }

        /// <summary>
        /// Info about Vip, SuperVip
        /// </summary>
        public void ShowVipInfoDialog()
        {
            VipInfoDialogPhone.Show();
        }

        /// <summary>
        /// Shows dialog and switches to coins or VIP tab
        /// </summary>
        /// <param name="onTop">If dialog should be added on top</param>
        /// <param name="tab"> 0 - coins tab, 1 - Vip tab</param>
        public void Show(bool onTop = false, dialogs tab = dialogs.COINS)
        {
            buyItemCalled = false;

            WaitingDialog.Hide();

            if (onTop) Env.ShowDialogOnTop(View);
            else Env.ShowDialog(View);

            view.SetActiveDialog(tab);
            
            videoItem.UpdateVideo();
            
            trackAvailableVideoAd();
        }

        public void Hide()
        {
            // The gift requests dialog appears only on Facebook clients, and only when the player
            // closes the wallet without starting a purchase during this showing.
            if (!buyItemCalled && Env.GetClient().listener.isFacebook())
            {
                Env.GetFacebookRequestsManager().showGiftRequestsDialog(false);
            }

            View.Hide();
        }

        public void SetOutOfMoney(bool outOfMoney)
        {
            View.SetOutOfMoney(outOfMoney);
        }

        public void Dispose()
        {
            // Clears the handlers set in the constructor so the controller stops calling into this
            // dialog.
            BillingController.Instance.ResetEvents();
            view.Dispose();
            videoItem.Dispose();
        }

        public void ShowPaymentPopup(string productId)
        {
            buyItemCalled = true;
            paymentPopup.open(productId);

            FacebookConnector.TrackPurchaseInitiatedCheckoutEvent(productId);
            AppsFlyerManager.TrackPurchaseInitiatedCheckoutEvent(productId);
        }

        public void HidePaymentPopup()
        {
            paymentPopup.close();
        }

        public string GetCurrentTabForTracker()
        {
            // The uppercased name of the active tab, as sent to trackers.
            return view.ActiveDialog.ToString().ToUpper();
        }

        /// <summary>
        /// Reports to the server, as "1" or "0", whether an ad was available when the shop opened.
        /// </summary>
        private void trackAvailableVideoAd()
        {
            string appID = string.Empty;

            var request = new Dictionary<string, object>
            {
                {"appID", appID},
                {"eventName", "adCount"},
                {"eventInitiator", "shopOpen"},
                {"eventValue", (!Vungle.isAdvertAvailable()) ? "0" : "1"}
            };

            SelmeRenAPI.api($"users/{Env.GetMe().getId()}/videos/vungle/stats", null, request,
                SelmeRenAPI.HttpMethod.POST);
        }
    }
}
