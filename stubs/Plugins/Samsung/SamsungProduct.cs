// Stand-in for the Samsung In-App Purchase plugin, SamsungBilling.SamsungProduct: a product of
// the store's catalogue, as SamsungIAP.initiateItemDataRequest lists it (the stand-in's is empty).
namespace SamsungBilling
{
    public class SamsungProduct
    {
        public string mItemId;
        /// <summary>The price as a plain number, e.g. "1.99".</summary>
        public string mItemPrice;
        /// <summary>The price as the store shows it, e.g. "1,99 €".</summary>
        public string mItemPriceString;
        public string mCurrencyCode;

        public override string ToString()
        {
            return "SamsungProduct " + mItemId + " " + mItemPriceString + " (" + mItemPrice + " " + mCurrencyCode + ")";
        }
    }
}
