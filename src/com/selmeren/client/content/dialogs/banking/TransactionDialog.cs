/*
 * Runs the plain buy-in confirmation for creating or joining a game, without perks. createGame and
 * joinGame store the join price and, for a create, the message to send; then they show either this
 * view or the wallet dialog. Accept sends the stored create message, or a CPayTransaction with an
 * empty perk mask. transactionFinished and the message methods show their results through
 * showInfoMessage. Leave and AddFunds always send MC_LEAVE_GAME, and several members are virtual
 * so they can be overridden.
 */
using com.selmeren.util;
using com.selmeren.client.content.dialogs.banking.view;


namespace com.selmeren.client.content.dialogs.banking {
    public class TransactionDialog : SimplePresenter<ITransactionDialogView>, ITransactionDialog {

        private string extraFee = null;

        private long joinPrice = 0;
        public long JoinPrice {
            get { return joinPrice; }
        }

        /// <summary>
        /// Set by createGame and cleared by joinGame; it decides which message Accept sends.
        /// </summary>
        private com.selmeren.nio.Msg create = null;

        protected override ITransactionDialogView CreateView() {
            return TransactionDialogViewPhone.Create();
        }

        /// <summary>
        /// Same parsing as in PerksDialog: value 1000 with "5%" gives 50, and "20" gives a flat 20.
        /// </summary>
        private long getFee(long value, string feeStr) {
            if (feeStr != null) {
                if (feeStr.IndexOf('%') > 0) {
                    long proc = int.Parse(feeStr.Substring(0, feeStr.Length - 1));
                    return (long)(System.Math.Sign(proc) * System.Math.Floor((value * System.Math.Abs(proc)) / 100.0));
                } else {
                    return int.Parse(feeStr);
                }
            } else {
                return 0;
            }
        }

        public virtual long getTotalFee(long value) {
            long gpFee = getFee(value, Env.GetString(data.DefaultKeySet.GP_FEE));
            long extFee = extraFee != null ? getFee(value, extraFee) : 0;
            return gpFee + extFee;
        }

        public virtual void addExtraFee(string fee) {
            extraFee = fee;
        }

        public void hideDialog() {
            Env.HideDialog(View);
        }

        public void Leave() {
            Env.HideDialog(View);
            Env.GetClient().addMsg(com.selmeren.client.nio.Protocol.MC_LEAVE_GAME);
        }

        public void AddFunds() {
            Env.HideDialog(View);
            Env.GetClient().ShowWalletDialog(false, false, com.selmeren.client.content.dialogs.wallet.WalletDialog.dialogs.COINS);
            Env.GetClient().addMsg(com.selmeren.client.nio.Protocol.MC_LEAVE_GAME);
        }

        public void Accept() {
            if (create != null) {
                Env.GetClient().addMsg(create);
            } else {
                // Mask 0, because this dialog never buys perks.
                Env.GetClient().addMsg(new com.selmeren.client.nio.cmd.CPayTransaction(Env.GetMe().getGameId(), 0));
            }
        }

        public virtual void createGame(com.selmeren.nio.Msg m, long joinPrice) {
            View.CreateGame();
            create = m;
            this.joinPrice = joinPrice;
            // A short balance opens the wallet dialog here, where PerksDialog.createGame makes a
            // JavaScript call instead.
            if (Env.GetMe().getBalance() - joinPrice < 0 && !Env.GetBoolean(data.DefaultKeySet.ENABLE_OUT_OF_MONEY_DIALOG, false)) {
                Env.GetClient().ShowWalletDialog(true, false, com.selmeren.client.content.dialogs.wallet.WalletDialog.dialogs.COINS);
            } else if (Env.GetClient().IsTransactionWindowEnabled()) {
                Env.ShowDialog(View);
            }
        }

        public virtual void joinGame(long joinPrice) {
            View.JoinGame();
            create = null;
            this.joinPrice = joinPrice;
            if (Env.GetMe().getBalance() - joinPrice < 0 && !Env.GetBoolean(data.DefaultKeySet.ENABLE_OUT_OF_MONEY_DIALOG, false)) {
                Env.GetClient().ShowWalletDialog(true, false, com.selmeren.client.content.dialogs.wallet.WalletDialog.dialogs.COINS);
            } else if (Env.GetClient().IsTransactionWindowEnabled()) {
                Env.ShowDialog(View);
            }
        }

        public virtual void transactionFinished(int reply) {
            if (reply == 0) {
                // MC_READY is sent only if the dialog is still visible when the reply arrives.
                if (Env.IsVisibleDialog(View)) {
                    if (Env.GetBoolean(data.DefaultKeySet.PRINT_GSID_TO_APPLET_LOG, false) && Env.GetMyGame() != null && Env.GetMyGame().getGsid() > 0) {
                        util.Logger.info("gsid: " + Env.GetMyGame().getGsid());
                    }
                    Env.GetClient().addMsg(com.selmeren.client.nio.Protocol.MC_READY);
                    Env.HideDialog(View);
                }
            } else {
                // Reply 2 shows the server-error text; any other non-zero reply shows the
                // not-enough-money text.
                string str = reply == 2 ? 
                    Env.GetString(data.DefaultKeySet.LB_SERVER_ERROR) : 
                    Env.GetString(data.DefaultKeySet.LB_NOT_ENOUGH_MONEY);
                showInfoMessage(str, util.support.Color.red);
            }
        }

        public void gameFinished(string reason) {
            showInfoMessage(reason, util.support.Color.black);
        }

        private void showInfoMessage(string reason, util.support.Color fg) {
            if (!reason.Trim().StartsWith("<html>")) {
                reason = "<html><p align=center>" + reason + "</p></html>";
            }
            View.ShowInfoMessage(reason, fg);
            Env.ShowDialog(View);
        }

        public virtual void showRepay(bool timeout, string creatorName) {
            string text;
            if (timeout) {
                // When the local player created the game, both placeholders get the player's own
                // name; a null creatorName throws here.
                if (creatorName.Equals(Env.GetMe().Name)) {
                    text = Env.GetString(data.DefaultKeySet.LB_GAME_CREATE_TIMEOUT_CREATOR_TEXT).Replace("<user>", Env.GetMe().Name).Replace("<creator>", Env.GetMe().Name);
                } else {
                    text = Env.GetString(data.DefaultKeySet.LB_GAME_CREATE_TIMEOUT_PLAYER_TEXT).Replace("<user>", Env.GetMe().Name).Replace("<creator>", creatorName);
                }
            } else {
                // Without a timeout, the text only reports that the credits were transferred.
                text = Env.GetString(data.DefaultKeySet.LB_CREDITS_HAVE_BEEN_TRANSFERED);
            }
            showInfoMessage(text, util.support.Color.black);

        }

        public virtual void showLeaveGame() {
            string text = Env.GetString(data.DefaultKeySet.LB_BETTER_LUCK_NEXT_TIME);
            showInfoMessage(text, util.support.Color.black);
        }
    }
}
