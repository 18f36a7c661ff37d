// Stand-in for Prime31's Google In-App Billing plugin, GooglePurchase: a product bought and not
// yet consumed. The billing stand-in makes none, as it takes no payment.
public class GooglePurchase
{
    public string packageName { get; private set; }

    public string productId { get; private set; }

    public string purchaseToken { get; private set; }

    /// <summary>The purchase as JSON, as the store would sign it.</summary>
    public string originalJson { get; private set; }

    public string signature { get; private set; }

    public override string ToString()
    {
        return string.Format("<GooglePurchase> packageName: {0}, productId: {1}, purchaseToken: {2}",
            packageName, productId, purchaseToken);
    }
}
