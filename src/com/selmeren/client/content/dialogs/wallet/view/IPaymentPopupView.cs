using com.selmeren.client.gui;

namespace com.selmeren.client.content.dialogs.wallet.view
{
    /// <summary>
    /// Tells the state of a purchase in progress.
    /// </summary>
    public interface IPaymentPopupView : IInternalDialog
    {
        void setStatusMessage(string message);

        void showOkButton();

        void Reset();
    }
}
