using com.selmeren.client.content.dialogs.wallet.model;

namespace com.selmeren.billing
{
    /// <summary>
    /// A product of the wallet as the game's own server offers it; PriceText is the store's price
    /// once the store has answered.
    /// </summary>
    public class SelmeRenProduct
    {
        public string ProductId { get; set; }

        public GamePoinPurchaseType Type { get; set; }

        public string Text { get; set; }

        public string PriceText { get; set; }

        public bool BestDeal { get; set; }

        public bool MostPopular { get; set; }

        public int Bonus { get; set; }

        public int ProductImageId { get; set; }
    }
}
