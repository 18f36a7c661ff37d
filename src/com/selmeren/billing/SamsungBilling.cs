/*
 * Connects the billing layer to Samsung in-app purchases through SamsungIAP and its manager
 * component. Init must run first: it creates the persistent listener object and _products and
 * subscribes the handlers, and every result later arrives through those handlers. Product
 * responses are merged into _products, which local prices and analytics read. A successful
 * purchase is completed through OnPurchaseComplete and then passed to TransactionsManager with its
 * local price. Both data-request failures and purchase failures end in OnPurchaseCancelled.
 */
using UnityEngine;
using System.Collections.Generic;
using com.selmeren.client;
using Code;
using Code.Plugins.Android;
using Facebook.Unity;
using SamsungProduct = SamsungBilling.SamsungProduct;
using SamsungProductPurchaseInfo = SamsungBilling.SamsungProductPurchaseInfo;

namespace com.selmeren.billing
{
    public class SamsungBilling : Billing
    {
        private const string TAG = "BILLING";
        private const string Name = "SamsungBilling";

        private bool _isReadyToMakePayments = false;
        private readonly bool _canMakePayments = true;
        private bool _busyWithVerify;
        private bool _nonSilentRestore;
        private Dictionary<string, SamsungProduct> _products;
        private SamsungIAP.IAPMODE Mode;

        /// <summary>
        /// The stored mode is passed on every item data request, so it should be set before
        /// RequestProductsById.
        /// </summary>
        public void SetMode(SamsungIAP.IAPMODE mode)
        {
            Mode = mode;
            Debug.LogError("Set Mode :" + mode);
        }

        public override bool IsReadyToMakePayments
        {
            get { return _isReadyToMakePayments; }
        }

        public override bool WaitingForProducts { get; set; }

        public override bool CanMakePayments
        {
            get { return _canMakePayments; }
        }

        public override void Init()
        {            
            // The listener object survives scene loads, so purchase callbacks started in one scene
            // still reach the handlers.
            GameObject googlePlayManager = new GameObject("AmazonIAPListener");
            Object.DontDestroyOnLoad(googlePlayManager);
            googlePlayManager.AddComponent<SamsungIAPManager>();

            // _products exists only after Init; GetLocalPrice or analytics calls made before it
            // would throw on the null dictionary.
            _products = new Dictionary<string, SamsungProduct>();

            SamsungIAPManager.itemDataRequestFinishedEvent += SamsungProductsResponce;
            SamsungIAPManager.purchaseSuccessfulEvent += SamsungPurchaseSuccess;
            SamsungIAPManager.purchaseFailedEvent += SamsungPurchaseFailed;
            SamsungIAPManager.itemDataRequestFailedEvent += DataRequestFailed;          
        }        

        private void Log(string msg)
        {
            Debug.LogWarning("SamsungBilling  " + msg);
        }

        private void DataRequestFailed()
        {
            // A failed item-data request is reported through the same cancellation path as a
            // failed purchase.
            OnPurchaseCancelled("Responce null");
            Log("responce null");
        }

        private void SamsungPurchaseFailed(string error)
        {
            Log(error);
            Env.GetClient().addMsg(new client.nio.cmd.CMobilePaymentDebugData("SamsungBilling " + error));
            OnPurchaseCancelled(error);
        }

        private void SamsungPurchaseSuccess(SamsungProductPurchaseInfo obj)
        {
            Log("SamsungPurchaseSuccess  " + obj.ToString());
            Env.GetClient().addMsg(new client.nio.cmd.CMobilePaymentDebugData(Name + obj.mItemId));
            // The base class is completed with the Samsung payment ID before the wallet hears of
            // the purchase; GetLocalPrice gives an empty string if the item was never loaded.
            OnPurchaseComplete(obj.mItemId,obj.mPaymentId);
            client.content.dialogs.wallet.TransactionsManager.SamsungPurchaseSuccessful(obj, GetLocalPrice(obj.mItemId));
        }

        private void SamsungProductsResponce(SamsungProduct[] products)
        {
            Log("SamsungProductsResponce  " + products.Length.ToString());
            // The wallet receives every product in the response, while _products below only gains
            // IDs it has not seen.
            client.content.dialogs.wallet.TransactionsManager.UpdateProductList(new List<SamsungProduct>(products));

            for (int i = 0; i < products.Length; i++)
            {
                // Existing entries are never replaced, so a later response carrying a changed
                // price keeps the first entry seen.
                if (!_products.ContainsKey(products[i].mItemId))
                {
                    _products.Add(products[i].mItemId, products[i]);
                    Log("Add local product:" + products[i].mItemId);
                }
            }

            ProductsUpdated();
        }

        public override string PayType
        {
            get { return "samsung_iap"; }
        }

        public override void RequestProductsById(IEnumerable<string> productListId)
        {            
            Log("RequestProductsById ");
            // The requested ID list is ignored; all items are requested with a fixed first
            // argument and the stored Mode.
            SamsungIAP.initiateItemDataRequest("00", Mode);
        }

        public override bool PurchaseProduct(string productId)
        {
            Log("RequestProductsById " + productId);
            _isReadyToMakePayments = false;
            // Always returns true; the outcome arrives only through the purchase success or
            // failure events.
            SamsungIAP.initiatePurchaseRequest(productId);
            return true;
        }

        public override void RestorePurchases()
        {
        }

        public override string GetLocalPrice(string productId)
        {
            Log("Get local price for product ID: "+ productId);
            if (_products.ContainsKey(productId))
            {                
                SamsungProduct product = _products[productId];
                Log("Get product from product: " + product.mItemPriceString);
                return product.mItemPriceString;
            }

            Log("Cant find product by ID" + productId);
            return string.Empty;
        }

        protected override void SentPurchaseEventToAnalytics(string productId, string transactionId)
        {
            if (_products.ContainsKey(productId))
            {
                SamsungProduct skuInfo = _products[productId];
                Dictionary<string, object> analyticsParams = new Dictionary<string, object>();
                analyticsParams["billing_platform"] = "Samsung";
                analyticsParams["product_id"] = productId;
                // mItemPrice is a string parsed with float.Parse, which uses the current culture
                // and throws if the text is not a number.
                AndroidUtils.LogWarn("send purchase event to FB with params:price-" + float.Parse(skuInfo.mItemPrice));
                FB.LogPurchase(float.Parse(skuInfo.mItemPrice), skuInfo.mCurrencyCode, analyticsParams);
            }
            else
            {
                AndroidUtils.LogError("cant find SamsungProduct info for product with ID:" + productId);
            }
        }

    }
}
