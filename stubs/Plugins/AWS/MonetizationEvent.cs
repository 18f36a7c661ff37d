// Stand-in for the AWS Mobile Analytics SDK, Amazon.MobileAnalytics.MobileAnalyticsManager.MonetizationEvent:
// the analytics event of a purchase.
using System.Globalization;
using System.Text;

namespace Amazon.MobileAnalytics.MobileAnalyticsManager
{
    public class MonetizationEvent : CustomEvent
    {
        public MonetizationEvent() : base("_monetization.purchase")
        {
        }

        public double? Quantity { get; set; }

        public double? ItemPrice { get; set; }

        public string ProductId { get; set; }

        public string ItemPriceFormatted { get; set; }

        public string Store { get; set; }

        public string TransactionId { get; set; }

        public string Currency { get; set; }

        internal override void Describe(StringBuilder builder)
        {
            builder.Append(" product=").Append(ProductId)
                .Append(" quantity=").Append(Quantity.HasValue ? Quantity.Value.ToString(CultureInfo.InvariantCulture) : string.Empty)
                .Append(" price=").Append(ItemPrice.HasValue ? ItemPrice.Value.ToString(CultureInfo.InvariantCulture) : string.Empty)
                .Append(" formatted=").Append(ItemPriceFormatted)
                .Append(" currency=").Append(Currency)
                .Append(" store=").Append(Store)
                .Append(" transaction=").Append(TransactionId);
            base.Describe(builder);
        }
    }
}
