/*
 * Empty phone view for TransactionDialog: Create builds it through
 * GameObjectUtils.CreateWithComponent, and CreateGame, JoinGame and ShowInfoMessage have empty
 * bodies, so those calls change nothing on screen.
 */
using com.selmeren.client.content.dialogs.banking;
using com.selmeren.client.content.dialogs.banking.view;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using com.selmeren.util.support;

namespace com.selmeren.client.content.dialogs.banking.view {
class TransactionDialogViewPhone : InternalDialog3D, ITransactionDialogView {

    public static TransactionDialogViewPhone Create() {
        return GameObjectUtils.CreateWithComponent<TransactionDialogViewPhone>();
    }

    public void CreateGame() {
    }

    public void JoinGame() {

    }

    public void ShowInfoMessage(string reason, Color fg) {
    }

}
}
