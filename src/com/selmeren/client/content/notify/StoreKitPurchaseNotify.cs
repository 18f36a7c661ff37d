/*
 * Reports the outcome of a StoreKit purchase. The success flag and error text are stored and
 * passed to the phone view, which is built before the default display timer is set up.
 */
using com.selmeren.client.content.notify.view;
using com.selmeren.client.gui.ugui;
using System;

namespace com.selmeren.client.content.notify {
  public class StoreKitPurchaseNotify : Notify {
    private readonly bool successful;
    private readonly string error;
    private readonly string transactionId;

    public StoreKitPurchaseNotify(bool successful, string error, string transactionId) : base() {
      this.successful = successful;
      this.error = error;
      this.transactionId = String.Empty;
      view = CreateView();
      SetupTimer();
    }

    protected INotifyView CreateView() {
      return StoreKitPurchaseNotifyViewPhone.Create(this, successful, error, transactionId);
    }
  }
}
