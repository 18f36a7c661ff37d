/*
 * Connects the game's billing layer to Google Play through the GoogleIAB plugin. Init creates a
 * persistent manager object, subscribes private handlers to its static events and starts the
 * plugin, and every later result arrives through those handlers. Inventory queries fill
 * _productDict, which prices and analytics read, and then consume any owned purchases. A purchase
 * runs as buy, then consume, then completion: it reaches TransactionsManager and
 * OnPurchaseComplete only after Google confirms the consume. _isReadyToMakePayments is cleared
 * when a purchase or restore starts and set again by the inventory, purchase-success and
 * consume-failure handlers.
 */
using System.Collections.Generic;
using System.Linq;
using com.selmeren.client;
using com.selmeren.client.content.dialogs.wallet;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.nio.cmd;
using com.selmeren.util;
using Code.Plugins.Android;


namespace com.selmeren.billing
{
    public class GooglePlayBilling : Billing
    {
        private const string TAG = "BILLING";
        private const string GO_NAME = "GooglePlayBilling";
        private const string KEY = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

        private bool _isReadyToMakePayments = false;
        private bool _canMakePayments = true;
        private bool _busyWithVerify;
        private bool _nonSilentRestore;
        private Dictionary<string, GoogleSkuInfo> _productDict = new Dictionary<string, GoogleSkuInfo>();

        public override void Init()
        {
            // DontDestroyOnLoad keeps the manager alive across scene changes, so callbacks for a
            // purchase started in one scene still arrive after the next scene loads.
            var googlePlayManager = GameObjectUtils.CreateWithComponent<GoogleIABManager>(GO_NAME);
            UnityEngine.Object.DontDestroyOnLoad(googlePlayManager);

            // Handlers are added to static events and never removed here, so Init must run only
            // once; a second call would run every handler twice per event.
            GoogleIABManager.billingSupportedEvent += OnBillingSupportedEvent;
            GoogleIABManager.billingNotSupportedEvent += OnBillingNotSupportedEvent;
            GoogleIABManager.queryInventorySucceededEvent += OnQueryInventorySucceededEvent;
            GoogleIABManager.queryInventoryFailedEvent += OnQueryInventoryFailedEvent;
            GoogleIABManager.purchaseCompleteAwaitingVerificationEvent +=
                OnPurchaseCompleteAwaitingVerificationEvent;
            GoogleIABManager.purchaseSucceededEvent += OnPurchaseSucceededEvent;
            GoogleIABManager.purchaseFailedEvent += OnPurchaseFailedEvent;
            GoogleIABManager.consumePurchaseSucceededEvent += OnConsumePurchaseSucceededEvent;
            GoogleIABManager.consumePurchaseFailedEvent += OnConsumePurchaseFailedEvent;
            GoogleIAB.enableLogging(false);
            GoogleIAB.setAutoVerifySignatures(false);
            GoogleIAB.init(KEY);
        }

        public override bool IsReadyToMakePayments
        {
            // Both conditions must allow it: the ready flag is cleared while a purchase or restore
            // is in flight, and payments also stay blocked while _busyWithVerify is set.
            get { return _isReadyToMakePayments && !_busyWithVerify; }
        }

        public override bool WaitingForProducts { get; set; }

        public override bool CanMakePayments
        {
            get { return _canMakePayments; }
        }

        public override string PayType
        {
            get { return "android"; }
        }

        public override void RequestProductsById(IEnumerable<string> productListId)
        {
            GoogleIAB.queryInventory(productListId.ToArray());
        }

        public override bool PurchaseProduct(string productId)
        {
            // Readiness is cleared before the plugin call so a second purchase cannot start; true
            // is returned as soon as the request is handed off, and the outcome comes only from
            // the events.
            _isReadyToMakePayments = false;
            GoogleIAB.purchaseProduct(productId);
            return true;
        }

        public override void RestorePurchases()
        {
            // Only clears readiness and sends no restore request, so readiness comes back only
            // when a later inventory, purchase or consume event sets it.
            _isReadyToMakePayments = false;
        }

        public override string GetLocalPrice(string productId)
        {
            GoogleSkuInfo sku;

            // Returns an empty string when inventory has not loaded yet or the ID was not among
            // the queried SKUs.
            if (_productDict.TryGetValue(productId, out sku))
            {
                return GenerateLocalPrice(sku);
            }

            return string.Empty;
        }



        private string GenerateLocalPrice(GoogleSkuInfo sku)
        {
            return string.Format(sku.price);
        }


        #region Market Event Handlers

        private void OnBillingSupportedEvent()
        {
            AndroidUtils.LogInfo(TAG, "OnBillingSupportedEvent");
            _isReadyToMakePayments = true;
            _canMakePayments = true;
            WaitingForProducts = true;
        }

        private void OnBillingNotSupportedEvent(string error)
        {
            AndroidUtils.LogInfo(TAG, "OnBillngNotSupportedEvent " + error);
            _isReadyToMakePayments = false;
            _canMakePayments = false;
        }

        private void OnQueryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
        {
            TransactionsManager.UpdateProductList(skus);
            string message = string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count);
            Env.GetClient().addMsg(new CMobilePaymentDebugData("OnQueryInventorySucceededEvent  " + message));
            AndroidUtils.LogInfo(TAG, message);

            // The lookup is replaced rather than merged, so SKUs missing from this query
            // disappear; ToDictionary throws if two SKUs share a productId.
            _productDict = skus.ToDictionary(x => x.productId);
            ProductsUpdated();

            _isReadyToMakePayments = true;
            Prime31.Utils.logObject(purchases);
            Prime31.Utils.logObject(skus);

            //consume
            foreach (var purchase in purchases)
            {
                // Every owned purchase returned by the query is consumed, and each successful
                // consume goes through OnConsumePurchaseSucceededEvent, so purchases left
                // unconsumed earlier are completed here.
                GoogleIAB.consumeProduct(purchase.productId);
            }
        }

        private void OnQueryInventoryFailedEvent(string error)
        {
            Env.GetClient().addMsg(new CMobilePaymentDebugData("OnQueryInventoryFailedEvent  " + error));
            AndroidUtils.LogInfo(TAG, "Error loading inventory:" + error);
            // Readiness is set even on failure, while _productDict keeps its previous contents, so
            // prices may still be empty.
            _isReadyToMakePayments = true;
        }

        private void OnPurchaseCompleteAwaitingVerificationEvent(string json, string key)
        {
            AndroidUtils.LogInfo(TAG, "OnPurchaseCompleteAwaitingVerificationEvent " + key);
        }

        private void OnPurchaseSucceededEvent(GooglePurchase purchase)
        {
            Env.GetClient().addMsg(new CMobilePaymentDebugData("OnPurchaseSucceededEvent " + purchase.packageName));
            AndroidUtils.LogInfo(TAG, "purchaseSucceededEvent: " + purchase);

            // The purchase is consumed before it is reported; completion happens in
            // OnConsumePurchaseSucceededEvent, not here.
            ConsumeProduct(purchase.productId);
            _isReadyToMakePayments = true;
        }

        private void OnPurchaseFailedEvent(string error, int i)
        {
            Env.GetClient().addMsg(new CMobilePaymentDebugData("OnPurchaseFailedEvent " + error));
            AndroidUtils.LogInfo(TAG, "OnPurchaseFailedEvent: " + error + "code " + i);
            // The int code is only logged; every failure, including a user cancel, goes through
            // OnPurchaseCancelled.
            OnPurchaseCancelled(error);
        }

        private void OnConsumePurchaseSucceededEvent(GooglePurchase purchase)
        {
            Env.GetClient().addMsg(new CMobilePaymentDebugData("OnConsumePurchaseSucceededEvent " + purchase.packageName));
            AndroidUtils.LogInfo(TAG, "consumePurchaseSucceededEvent: " + purchase);
         
            // The wallet is notified first, then the base class completes the purchase with the
            // purchase token.
            TransactionsManager.purchaseSuccessfulEvent(purchase);
            OnPurchaseComplete(purchase.productId, purchase.purchaseToken);
        }

        private void OnConsumePurchaseFailedEvent(string error)
        {
            Env.GetClient().addMsg(new CMobilePaymentDebugData("OnConsumePurchaseFailedEvent " + error));
            AndroidUtils.LogInfo(TAG, error + " - consume error");
            // A failed consume never calls OnPurchaseComplete; the purchase stays owned and is
            // consumed again if the next inventory query returns it.
            _isReadyToMakePayments = true;
        }

        #endregion

        #region Buying/Restoring

        public override void ConsumeProduct(string productId)
        {
            Env.GetClient().addMsg(new CMobilePaymentDebugData("ConsumeProduct " + productId));
            AndroidUtils.LogInfo(TAG, "ConsumeProduct " + productId);
            GoogleIAB.consumeProduct(productId);
        }

        public override void TryRestorePurchases()
        {             
        }

        #endregion

        #region Analytics

        protected  override  void SentPurchaseEventToAnalytics(string productId, string transactionId)
        {
            if (_productDict.ContainsKey(productId))
            {
                GoogleSkuInfo skuInfo = _productDict[productId];                
                AndroidUtils.LogWarn("send purchase event to FB with params:" + skuInfo.ToString());
                double priceValue = 1000000.0;
                // Google reports prices in micros; for example, 1990000 micros divided by 1000000
                // gives 1.99 in the SKU currency.
                var decimalPrice = (float) (skuInfo.priceAmountMicros/ priceValue);
                AndroidUtils.LogInfo("Product price in UNIT:" + decimalPrice);               

                Plugins.AppsFlyerManager.TrackPurchaseEvent(skuInfo.price, skuInfo.priceCurrencyCode, productId);
                Plugins.Facebook.FacebookConnector.TrackPurchaseEvent(decimalPrice, skuInfo.priceCurrencyCode, productId, "Google");
                // Dividing by 10000 and then by 100 equals dividing by 1000000, so AWS receives
                // the same 1.99 as Facebook, kept as a double.
                TrackerAWS.RecordMonetizationEvent(skuInfo.priceAmountMicros / 10000d / 100d , productId, skuInfo.price, "Google Play Store", transactionId, skuInfo.priceCurrencyCode);
            }
            else
            {
                AndroidUtils.LogError("cant find GoogleSkuInfo info for product with ID:" + productId);
            }
        }        

        #endregion
    }
}
