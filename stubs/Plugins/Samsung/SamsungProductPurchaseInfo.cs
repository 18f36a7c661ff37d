// Stand-in for the Samsung In-App Purchase plugin, SamsungBilling.SamsungProductPurchaseInfo: the
// receipt of a purchase. The billing stand-in makes none, as it takes no payment.
namespace SamsungBilling
{
    public class SamsungProductPurchaseInfo
    {
        public string mItemId;
        public string mPaymentId;
        public string mPurchaseId;
        public string mPurchaseDate;
        public string mItemPrice;
        public string mCurrencyUnit;
        public string mCurrencyCode;
        public string mVerifyUrl;

        public override string ToString()
        {
            return "SamsungProductPurchaseInfo " + mItemId + " payment " + mPaymentId + " purchase " + mPurchaseId + " at " + mPurchaseDate;
        }
    }
}
