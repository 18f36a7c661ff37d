// Stand-in for Prime31's Google In-App Billing plugin, GoogleSkuInfo: a product of the store's
// catalogue, as GoogleIAB.queryInventory lists it (the stand-in's catalogue is empty).
public class GoogleSkuInfo
{
    public string productId { get; private set; }

    /// <summary>The price as the store shows it, e.g. "1,99 €".</summary>
    public string price { get; private set; }

    public string priceCurrencyCode { get; private set; }

    /// <summary>The price in millionths of the currency, e.g. 1990000 for 1.99.</summary>
    public long priceAmountMicros { get; private set; }

    public override string ToString()
    {
        return string.Format("<GoogleSkuInfo> productId: {0}, price: {1}, priceCurrencyCode: {2}, priceAmountMicros: {3}",
            productId, price, priceCurrencyCode, priceAmountMicros);
    }
}
