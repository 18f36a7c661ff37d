/*
 * Builds the purchase result card as an info card. On success it shows the localized success title
 * and puts the transaction id in place of the "<transactionID>" placeholder in the localized info
 * text. On failure it shows the failed title and the raw error text. Message is left untouched in
 * both cases.
 */
using com.selmeren.client.data;

namespace com.selmeren.client.content.notify.view
{
    public class StoreKitPurchaseNotifyViewPhone : NotifyInfoViewPhone
    {
        public static INotifyView Create(StoreKitPurchaseNotify presenter, bool successful, string error, string transactionId)
        {
            NotifyInfoViewPhone view = (NotifyInfoViewPhone)NotifyInfoViewPhone.CreateView(presenter);

            if (successful)
            {
                view.Title.text = Env.GetString(DefaultKeySet.LB_PAYMENTPOPUP_SUCCEEDED);
                view.Action.text = Env.GetString(DefaultKeySet.LB_PAYMENTPOPUP_SUCCEEDED_INFO).Replace("<transactionID>", transactionId);
            }
            else
            {
                view.Title.text = Env.GetString(DefaultKeySet.LB_PAYMENTPOPUP_FAILED);
                view.Action.text = error;
            }

            return view;
        }
    }
}
