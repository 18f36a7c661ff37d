namespace com.selmeren.client.content.dialogs.wallet.model
{
    /// <summary>
    /// What a product of the game's own server buys: coins (credits), VIP or super VIP
    /// membership. The values match BrivoTraPurchaseType's.
    /// </summary>
    public enum GamePoinPurchaseType
    {
        Credits = 0,
        VIP = 1,
        SuperVIP = 2
    }
}
