// Stand-in for the Amazon In-App Purchasing bridge, Plugins.AmazonIAPAndroid.SuccessfulPurchaseUnityResponce:
// the receipt of a purchase, as the program passes it to its server.
namespace Plugins.AmazonIAPAndroid
{
    public class SuccessfulPurchaseUnityResponce
    {
        public AmazonSDKAPI.UserData userData;
        public string token;
        public string receiptId;
        public bool isSandBox;
    }
}
