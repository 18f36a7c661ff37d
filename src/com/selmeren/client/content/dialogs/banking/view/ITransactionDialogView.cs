/*
 * Banking transaction dialog view: creates or joins a game and shows info messages in a given
 * colour.
 */
using com.selmeren.client.gui;
using Color = com.selmeren.util.support.Color;

namespace com.selmeren.client.content.dialogs.banking.view {
    public interface ITransactionDialogView : IInternalDialog {
        void CreateGame();

        void JoinGame();

        void ShowInfoMessage(string reason, Color fg);
    }
}
