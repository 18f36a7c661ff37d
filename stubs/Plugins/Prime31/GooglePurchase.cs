// Stand-in for Prime31's Google In-App Billing plugin, GooglePurchase: a product bought and not
// yet consumed. The billing stand-in makes one only for a purchase a test has approved.
public class GooglePurchase
{
    internal GooglePurchase(string packageName, string orderId, string productId, string purchaseToken, long purchaseTime, string originalJson)
    {
        this.packageName = packageName;
        this.orderId = orderId;
        this.productId = productId;
        this.purchaseToken = purchaseToken;
        this.purchaseTime = purchaseTime;
        this.originalJson = originalJson;
        signature = string.Empty;
    }

    public string packageName { get; private set; }

    private readonly string orderId;

    public string productId { get; private set; }

    public string purchaseToken { get; private set; }

    private readonly long purchaseTime;

    /// <summary>The purchase as JSON, as the store would sign it.</summary>
    public string originalJson { get; private set; }

    /// <summary>Empty: the stand-in signs nothing, so no server accepts these as paid.</summary>
    public string signature { get; private set; }

    public override string ToString()
    {
        return string.Format("<GooglePurchase> packageName: {0}, orderId: {1}, productId: {2}, purchaseToken: {3}, purchaseTime: {4}",
            packageName, orderId, productId, purchaseToken, purchaseTime);
    }
}
