/*
 * Presents the purchase-progress popup for the wallet dialog. open restarts the timeout timer,
 * shows the view on top, stores the product id and tracks the selection. Store and server
 * callbacks then update the status text. Failure and server verification show the OK button.
 * Verification also starts a 5000 timer that hides the info popup and the wallet dialog. If the OK
 * button has not been shown when the payment timeout runs out, onTimeoutPassed shows it and
 * reports the timeout. productId is kept for tracking events until close clears it.
 */
using com.selmeren.client.content.dialogs.guest;
using com.selmeren.client.content.dialogs.wallet.view;
using com.selmeren.client.data;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.nio.cmd;
using com.selmeren.util;
using com.selmeren.util.support;
using UnityEngine;
using Logger = com.selmeren.util.Logger;


namespace com.selmeren.client.content.dialogs.wallet {
    public class PaymentPopup : SimplePresenter<IPaymentPopupView>{
        readonly Timer enableCloseTimer;
        private readonly Timer closePaymentTimer;

        readonly WalletDialog walletDialog;
        string productId;

        public PaymentPopup(WalletDialog walletDialog) {
            this.walletDialog = walletDialog;
            // PAYMENT_TIMEOUT comes from the string table and must parse as an integer; otherwise
            // int.Parse throws here.
            enableCloseTimer = new Timer(int.Parse(Env.GetString(DefaultKeySet.PAYMENT_TIMEOUT)));
            closePaymentTimer = new Timer(5000);
            closePaymentTimer.ActionPerformedWeak += this.timerAction;
            enableCloseTimer.ActionPerformedWeak += onTimeoutPassed;
        }

        /// <summary>
        /// The timer is stopped first so it fires once; the rest closes the same way as
        /// OkButtonAction.
        /// </summary>
        private void timerAction() {
            closePaymentTimer.stop();
            walletDialog.hideActiveInfoPopup();
            walletDialog.Hide();
        }

        public void OkButtonAction() {
            walletDialog.hideActiveInfoPopup();
            walletDialog.Hide();
        }

        public void open(string productId) {
            // Stopping before restarting makes the timeout count from this open.
            enableCloseTimer.stop();
            enableCloseTimer.restart();
            
            view.ShowOnTop();
            this.productId = productId;
            TrackerAWS.ShopEvent(Evt.SELECT_ITEM,walletDialog.GetCurrentTabForTracker(),productId);
        }

        public void close() {
            view.Hide();
            view.Reset();
            // After close, tracking events from later callbacks send a null productId until the
            // next open.
            productId = null;
        }
        
        public void ProductPurchaseFailed(string  error){
            Logger.info(new[]{"PayPopup purchaseFailed!" + error});
            setStatusMessage("Purchase failed! " + error);
            showOkButton();
            TrackerAWS.ShopEvent(Evt.PURCHASE_FAILED,walletDialog.GetCurrentTabForTracker(),productId);
        }

        /// <summary>
        /// The parameter is not used. No OK button is shown here, so the timeout timer keeps
        /// running while server verification is pending.
        /// </summary>
        public void ProductStorePurchaseSucceeded(string error){
            setStatusMessage(Env.GetString(DefaultKeySet.LB_PAYMENTPOPUP_PROCESSING));
            TrackerAWS.ShopEvent(Evt.PURCHASE_SUCCEEDED,walletDialog.GetCurrentTabForTracker(),productId);
        }

        public void ProductVerificationByServerSucceeded(bool success, string errorMessage, string transactionId) {
            Logger.info(new[] {"StoreKitManager_receiptValidationSuccessful " + success + "error " + errorMessage});
            if (success) {
                setStatusMessage(Env.GetString(DefaultKeySet.LB_PAYMENTPOPUP_SUCCEEDED));
                showOkButton();
                // After a successful purchase, guest users are asked to personalize their account
                // if needed.
                if (Env.GetMe().isGuest()) {
                    Env.GetClient().listener.guestEngine.showPersonalizeDialogIfNeeded(PersonalizeInfoDialog.CloseAction.None);
                }
            }
            else {
                setStatusMessage(Env.GetString(DefaultKeySet.LB_PAYMENTPOPUP_INVALID));
                showOkButton();
                Logger.error(new[] {errorMessage});
            }
            // This starts on both success and failure, so the popup and wallet close automatically
            // after the timer fires unless OK is pressed first.
            closePaymentTimer.start();
        }

        public void onTimeoutPassed(){
            showOkButton();
            // The timeout message is sent to the server as payment debug data, and the same text
            // is shown to the user.
            Env.GetClient().addMsg(new CMobilePaymentDebugData(Env.GetString(DefaultKeySet.LB_PAYMENTPOPUP_TIMEOUT)));
            setStatusMessage(Env.GetString(DefaultKeySet.LB_PAYMENTPOPUP_TIMEOUT));
        }

        public void setStatusMessage(string message)
        {
            view.setStatusMessage(message);
        }

        private void showOkButton() {
            // Stopping the timer here keeps onTimeoutPassed from firing once an outcome is known.
            enableCloseTimer.stop();
            view.showOkButton();
        }

        protected override IPaymentPopupView CreateView() {
            return PaymentPopupViewPhone.Create(this);
        }
    }
}
