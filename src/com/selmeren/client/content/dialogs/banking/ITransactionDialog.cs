namespace com.selmeren.client.content.dialogs.banking {
    /// <summary>
    /// The dialog that takes the fee of a game: the plain transaction dialog, or the one that also
    /// sells perks.
    /// </summary>
    public interface ITransactionDialog {
        long getTotalFee(long value);

        void addExtraFee(string fee);

        void hideDialog();

        void joinGame(long joinPrice);

        void transactionFinished(int reply);

        void gameFinished(string reason);

        void showRepay(bool timeout, string creatorName);
    }
}
