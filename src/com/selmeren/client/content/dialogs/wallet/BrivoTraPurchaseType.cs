namespace com.selmeren.client.content.dialogs.wallet
{
    /// <summary>
    /// What a row of the wallet sells, which picks its icon. The values match
    /// GamePoinPurchaseType's, so a product's type converts by a cast.
    /// </summary>
    public enum BrivoTraPurchaseType
    {
        Coins = 0,
        VIP = 1,
        SuperVIP = 2
    }
}
