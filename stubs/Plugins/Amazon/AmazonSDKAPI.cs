// Stand-in for the Amazon In-App Purchasing bridge, Plugins.AmazonIAPAndroid.AmazonSDKAPI: the
// store's product and user records. Nothing in the program calls the store itself, so no
// purchase can be made through it (none is ever paid).
namespace Plugins.AmazonIAPAndroid
{
    public class AmazonSDKAPI
    {
        public class Product
        {
            public string Sku { get; set; }
        }

        public class UserData
        {
            public string UserId { get; set; }

            public string Marketplace { get; set; }
        }
    }
}
