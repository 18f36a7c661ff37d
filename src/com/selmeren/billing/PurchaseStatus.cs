/*
 * Plain data holder pairing a product ID with a payment ID and a status.
 */
namespace com.selmeren.billing
{
    public class PurchaseStatus
    {
        public string productId;
        public string paymentId;
        public string status;
    }
}
