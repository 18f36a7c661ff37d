namespace com.selmeren.client.content.dialogs.banking.view {
    /// <summary>
    /// The transaction dialog with perks to buy; perks are indexed as in the presenter's arrays.
    /// </summary>
    public interface IPerksDialogView : ITransactionDialogView {
        void InitPerks(string[] labelKey, string[] infoText, string[] iconKey, int[] prices);

        bool IsPerkSelected(int index);

        void SetPerkEnabled(int index, bool enabled);

        void SetPerkSelected(int index, bool enabled);

        void BuyPerks(bool[] boughtPerks);
    }
}
