using System.Collections.Generic;

namespace com.selmeren.billing
{
    /// <summary>
    /// One store's in-app billing. BillingController drives it; the store's answers come back
    /// through ProductsUpdated, OnPurchaseComplete and OnPurchaseCancelled.
    /// </summary>
    public abstract class Billing
    {
        internal BillingController controller;

        public abstract void Init();

        /// <summary>
        /// The store is set up and no purchase is under way.
        /// </summary>
        public abstract bool IsReadyToMakePayments { get; }

        public abstract bool WaitingForProducts { get; set; }

        /// <summary>
        /// The store supports billing on this device.
        /// </summary>
        public abstract bool CanMakePayments { get; }

        /// <summary>
        /// The store's name as the game server knows it.
        /// </summary>
        public abstract string PayType { get; }

        public abstract void RequestProductsById(IEnumerable<string> productListId);

        public abstract bool PurchaseProduct(string productId);

        public abstract void RestorePurchases();

        /// <summary>
        /// The product's price as the store shows it, empty when the store does not know it.
        /// </summary>
        public abstract string GetLocalPrice(string productId);

        public virtual void ConsumeProduct(string productId)
        {
        }

        public virtual void TryRestorePurchases()
        {
        }

        /// <summary>
        /// Reports a purchase that the server has accepted to the analytics services.
        /// </summary>
        protected abstract void SentPurchaseEventToAnalytics(string productId, string transactionId);

        internal void ReportPurchase(string productId, string transactionId)
        {
            SentPurchaseEventToAnalytics(productId, transactionId);
        }

        /// <summary>
        /// The store has (new) prices for the products.
        /// </summary>
        protected void ProductsUpdated()
        {
            WaitingForProducts = false;
            if (controller != null)
            {
                controller.StoreProductsUpdated();
            }
        }

        /// <summary>
        /// The store has taken the payment; the game server still has to accept it.
        /// </summary>
        protected void OnPurchaseComplete(string productId, string transactionId)
        {
            if (controller != null)
            {
                controller.StorePurchaseComplete(productId, transactionId);
            }
        }

        protected void OnPurchaseCancelled(string error)
        {
            if (controller != null)
            {
                controller.StorePurchaseFailed(error);
            }
        }
    }
}
