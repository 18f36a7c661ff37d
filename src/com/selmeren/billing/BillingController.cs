using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using com.selmeren.client;
using com.selmeren.client.content.dialogs.wallet.model;
using com.selmeren.client.data;
using Code.Plugins.Android;
using UnityEngine;
using Logger = com.selmeren.util.Logger;

namespace com.selmeren.billing
{
    /// <summary>
    /// In-app billing of the client: holds the products that the game's server offers, asks the
    /// device's store for their prices, and runs a purchase from the store's payment to the game
    /// server's check. The wallet listens through the public callbacks.
    /// </summary>
    public class BillingController : MonoBehaviour
    {
        public static BillingController Instance { get; private set; }

        /// <summary>
        /// The game server's products have been read.
        /// </summary>
        public Action<Dictionary<string, SelmeRenProduct>> SelmeRenProductUpdated;

        /// <summary>
        /// The store has given the products their prices.
        /// </summary>
        public Action<Dictionary<string, SelmeRenProduct>> OnProductUpdateByStore;

        /// <summary>
        /// A purchase of the product with this id starts.
        /// </summary>
        public Action<string> OnStartBuyProduct;

        /// <summary>
        /// The store has taken the payment for the product with this id.
        /// </summary>
        public Action<string> OnStorePurchaseComplete;

        /// <summary>
        /// The purchase did not happen, for the reason given.
        /// </summary>
        public Action<string> PurchaseCanceled;

        /// <summary>
        /// The game server's check of a purchase: success, error message, transaction id.
        /// </summary>
        public Action<bool, string, string> OnBuyProductVerificationByServerComplate;

        private readonly Dictionary<string, SelmeRenProduct> products = new Dictionary<string, SelmeRenProduct>();

        /// <summary>
        /// Paid purchases that the game server has not answered yet: transaction id to product id.
        /// </summary>
        private readonly Dictionary<string, string> pendingTransactions = new Dictionary<string, string>();

        private Billing billing;

        private bool loadingProducts;

        /// <summary>
        /// The wallet's callback that has been handed the products; a wallet made since gets all.
        /// </summary>
        private Action<Dictionary<string, SelmeRenProduct>> productsHandedTo;

        /// <summary>
        /// Puts the one controller under the given parent. With initBilling the device's store is
        /// set up at once; otherwise on the first request.
        /// </summary>
        public static BillingController Create(Transform parent, bool initBilling)
        {
            if (Instance == null)
            {
                GameObject go = new GameObject("BillingController");
                go.transform.SetParent(parent, false);
                Instance = go.AddComponent<BillingController>();
            }
            if (initBilling)
            {
                Instance.InitBilling();
            }
            return Instance;
        }

        private void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        private void InitBilling()
        {
            if (billing != null)
            {
                return;
            }
            billing = CreateBilling();
            billing.controller = this;
            billing.Init();
        }

        /// <summary>
        /// The device's store: Samsung's on Samsung devices in builds made for it, Google Play
        /// otherwise.
        /// </summary>
        private static Billing CreateBilling()
        {
#if SAMSUNG
            if (AndroidUtils.IsSamsungPlatform())
            {
                return new SamsungBilling();
            }
#endif
            return new GooglePlayBilling();
        }

        /// <summary>
        /// Reads the products from the game server (PRODUCT_URL) and then asks the store for their
        /// prices. A request while one is running is dropped.
        /// </summary>
        public void RequestProductFromGpServerXml()
        {
            if (loadingProducts || !Env.Exists(DefaultKeySet.PRODUCT_URL))
            {
                return;
            }
            InitBilling();
            StartCoroutine(LoadProducts(Env.GetURL(DefaultKeySet.PRODUCT_URL)));
        }

        private IEnumerator LoadProducts(string url)
        {
            loadingProducts = true;
            WWW www = new WWW(url);
            yield return www;
            loadingProducts = false;

            if (!string.IsNullOrEmpty(www.error))
            {
                Logger.warn("[BillingController] products not loaded from " + url + ": " + www.error);
                www.Dispose();
                yield break;
            }

            Dictionary<string, SelmeRenProduct> loaded = ParseProducts(www.text);
            www.Dispose();

            Dictionary<string, SelmeRenProduct> added = new Dictionary<string, SelmeRenProduct>();
            foreach (KeyValuePair<string, SelmeRenProduct> pair in loaded)
            {
                if (!products.ContainsKey(pair.Key))
                {
                    added[pair.Key] = pair.Value;
                }
                products[pair.Key] = pair.Value;
            }

            if (SelmeRenProductUpdated != productsHandedTo)
            {
                added = new Dictionary<string, SelmeRenProduct>(products);
                productsHandedTo = SelmeRenProductUpdated;
            }
            if (added.Count > 0 && SelmeRenProductUpdated != null)
            {
                SelmeRenProductUpdated(added);
            }

            if (products.Count > 0 && billing != null && billing.CanMakePayments)
            {
                billing.WaitingForProducts = true;
                billing.RequestProductsById(products.Keys);
            }
        }

        /// <summary>
        /// Each element with an id is a product; its details are attributes or child elements:
        /// type (Credits, VIP, SuperVIP), text, price, bestDeal, mostPopular, bonus, image.
        /// </summary>
        private static Dictionary<string, SelmeRenProduct> ParseProducts(string xml)
        {
            Dictionary<string, SelmeRenProduct> result = new Dictionary<string, SelmeRenProduct>();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                foreach (XmlNode node in doc.GetElementsByTagName("product"))
                {
                    string id = GetValue(node, "id");
                    if (string.IsNullOrEmpty(id))
                    {
                        continue;
                    }
                    SelmeRenProduct product = new SelmeRenProduct();
                    product.ProductId = id;
                    GamePoinPurchaseType type;
                    if (Enum.TryParse(GetValue(node, "type"), true, out type))
                    {
                        product.Type = type;
                    }
                    product.Text = GetValue(node, "text") ?? string.Empty;
                    product.PriceText = GetValue(node, "price") ?? string.Empty;
                    product.BestDeal = "true".Equals(GetValue(node, "bestDeal"), StringComparison.OrdinalIgnoreCase);
                    product.MostPopular = "true".Equals(GetValue(node, "mostPopular"), StringComparison.OrdinalIgnoreCase);
                    int number;
                    product.Bonus = int.TryParse(GetValue(node, "bonus"), out number) ? number : 0;
                    product.ProductImageId = int.TryParse(GetValue(node, "image"), out number) ? number : 0;
                    result[id] = product;
                }
            }
            catch (XmlException e)
            {
                Logger.warn("[BillingController] broken product list: " + e.Message);
            }
            return result;
        }

        private static string GetValue(XmlNode node, string name)
        {
            if (node.Attributes != null && node.Attributes[name] != null)
            {
                return node.Attributes[name].Value;
            }
            XmlNode child = node[name];
            return child != null ? child.InnerText.Trim() : null;
        }

        /// <summary>
        /// Starts buying a product. Without a store that can take payments, or while another
        /// purchase runs, the purchase is cancelled at once.
        /// </summary>
        public void PurchaseProductWithID(string productId)
        {
            InitBilling();
            if (!billing.CanMakePayments)
            {
                StorePurchaseCancelled("Billing is not supported");
                return;
            }
            if (!billing.IsReadyToMakePayments)
            {
                StorePurchaseCancelled("Billing is busy");
                return;
            }
            if (OnStartBuyProduct != null)
            {
                OnStartBuyProduct(productId);
            }
            if (!billing.PurchaseProduct(productId))
            {
                StorePurchaseCancelled("Purchase not started");
            }
        }

        /// <summary>
        /// The game server's answer to a purchase. An accepted one is reported to the analytics.
        /// </summary>
        public void ServerVerificationResponce(bool success, string errorMessage, string transactionId)
        {
            string productId;
            if (transactionId != null && pendingTransactions.TryGetValue(transactionId, out productId))
            {
                pendingTransactions.Remove(transactionId);
                if (success && billing != null)
                {
                    billing.ReportPurchase(productId, transactionId);
                }
            }
            if (OnBuyProductVerificationByServerComplate != null)
            {
                OnBuyProductVerificationByServerComplate(success, errorMessage, transactionId);
            }
        }

        /// <summary>
        /// Turns the Samsung store to its test mode, where that store is in use.
        /// </summary>
        public void SetSamsungModeTest()
        {
#if SAMSUNG
            SamsungBilling samsung = billing as SamsungBilling;
            if (samsung != null)
            {
                samsung.SetMode(SamsungIAP.IAPMODE.TEST_FAILURE);
                return;
            }
#endif
            Logger.info("[BillingController] the Samsung store is not in use");
        }

        /// <summary>
        /// Forgets the wallet's callbacks.
        /// </summary>
        public void ResetEvents()
        {
            SelmeRenProductUpdated = null;
            OnProductUpdateByStore = null;
            OnStartBuyProduct = null;
            OnStorePurchaseComplete = null;
            PurchaseCanceled = null;
            OnBuyProductVerificationByServerComplate = null;
        }

        internal void StoreProductsUpdated()
        {
            foreach (SelmeRenProduct product in products.Values)
            {
                string price = billing.GetLocalPrice(product.ProductId);
                if (!string.IsNullOrEmpty(price))
                {
                    product.PriceText = price;
                }
            }
            if (OnProductUpdateByStore != null)
            {
                OnProductUpdateByStore(new Dictionary<string, SelmeRenProduct>(products));
            }
        }

        internal void StorePurchaseComplete(string productId, string transactionId)
        {
            if (transactionId != null)
            {
                pendingTransactions[transactionId] = productId;
            }
            if (OnStorePurchaseComplete != null)
            {
                OnStorePurchaseComplete(productId);
            }
        }

        /// <summary>
        /// The store has not taken the payment. It takes the next purchase once it has answered
        /// its inventory again.
        /// </summary>
        internal void StorePurchaseFailed(string error)
        {
            StorePurchaseCancelled(error);
            if (!billing.WaitingForProducts)
            {
                billing.WaitingForProducts = true;
                billing.RequestProductsById(products.Keys);
            }
        }

        internal void StorePurchaseCancelled(string error)
        {
            Logger.info("[BillingController] purchase cancelled: " + error);
            if (PurchaseCanceled != null)
            {
                PurchaseCanceled(error);
            }
        }
    }
}
