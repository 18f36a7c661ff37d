/*
 * Runs the perk-purchase dialog for three cases: creating a game, joining one, and buying perks in
 * a game already running. createGame, joinGame and buyPerks each set the shared state (the held
 * create message, the duringTheGame flag and joinPrice) and show the view. Accept turns the
 * selected, unpaid toggles into a bitmask and sends it by the route that state picked.
 * transactionFinished then records the purchase, or shows an error. initPerks must run first,
 * because it allocates boughtPerks and builds the toggles that every other method indexes.
 */
using com.selmeren.util;
using com.selmeren.client.content.dialogs.banking.view;

namespace com.selmeren.client.content.dialogs.banking {
    public class PerksDialog : SimplePresenter<IPerksDialogView>, ITransactionDialog {

        /// <summary>
        /// One flag per perk, true once paid for. Index i here matches bit i of every perk mask and
        /// index i of the view's toggles and of prices.
        /// </summary>
        private bool[] boughtPerks;
        public bool[] BoughtPerks {
            get { return boughtPerks; }
        }

        private string[] infoText;
        public string[] InfoText {
            get { return infoText; }
        }
        private int[] prices;
        public int[] Prices {
            get { return prices; }
        }

        private long joinPrice = 0;
        public long JoinPrice {
            get { return joinPrice; }
        }
        
        private bool gameClosed = false;
        public bool GameClosed {
            get { return gameClosed; }
        }

        private string extraFee = null;

        /// <summary>
        /// Pending create-game message. It is set only by createGame, and while it is non-null
        /// Accept sends it after the perk mask.
        /// </summary>
        private com.selmeren.nio.Msg create = null;
        /// <summary>
        /// Set only by buyPerks. It stops Leave and AddFunds from sending MC_LEAVE_GAME, stops
        /// transactionFinished from sending MC_READY, and sends Accept down the CBuyPerks route.
        /// </summary>
        private bool duringTheGame = false;

        protected override IPerksDialogView CreateView() {
            return PerksDialogViewPhone.Create(this);
        }
        public void initPerks(string[] labelKey, string[] infoText, string[] iconKey, int[] prices) {
            this.infoText = infoText;
            this.prices = prices;
            boughtPerks = new bool[labelKey.Length];
            view.InitPerks(labelKey, infoText, iconKey, prices);
        }

        public void Leave() {
            Env.HideDialog(View);
            // In a running game, closing only hides the dialog; before the game it also abandons
            // the pending game.
            if (!duringTheGame) {
                Env.GetClient().addMsg(com.selmeren.client.nio.Protocol.MC_LEAVE_GAME);
            }
        }

        /// <summary>
        /// Before the game starts, opening the wallet abandons the pending game, so the leave message is sent here too.
        /// </summary>
        public void AddFunds() {
            Env.HideDialog(View);
            Env.GetClient().ShowWalletDialog(false, false, com.selmeren.client.content.dialogs.wallet.WalletDialog.dialogs.COINS);
            if (!duringTheGame) {
                Env.GetClient().addMsg(com.selmeren.client.nio.Protocol.MC_LEAVE_GAME);
            }
        }

        /// <summary>
        /// Telling server that user wants to accept (buy) selected perks
        /// </summary>
        public void Accept() {
            // Sets bit i for each perk that is toggled on and not yet bought. For example, toggles
            // 0 and 2 on with perk 0 already bought gives mask 4.
            int perkMask = 0;
            for (int i = 0; i < boughtPerks.Length; i++) {
                if (View.IsPerkSelected(i) && !boughtPerks[i]) {
                    perkMask |= 1 << i;
                    // The tracking id packs the game and the perk index together, e.g. game_id 7
                    // and perk 2 give 7002.
                    data.tracking.Tracker.communityPurchasePerk(Env.GetClient().game_id * 1000 + i);
                }
            }
            // On the create route, the mask goes out in its own Int message before the stored
            // create message, and the two are sent in that order.
            if (create != null) {
                Env.GetClient().addMsg(new com.selmeren.nio.Msg.Int(371, perkMask));
                Env.GetClient().addMsg(create);
            } else if (duringTheGame) {
                Env.GetClient().addMsg(new com.selmeren.client.nio.cmd.CBuyPerks(Env.GetMe().getGameId(), perkMask));
            } else {
                Env.GetClient().addMsg(new com.selmeren.client.nio.cmd.CPayTransaction(Env.GetMe().getGameId(), perkMask));
            }
        }

        public void createGame(com.selmeren.nio.Msg m, long joinPrice) {
            View.CreateGame();
            gameClosed = false;
            duringTheGame = false;
            create = m;
            this.joinPrice = joinPrice;
            // Clears the bought flags left from any earlier game, and through the view's
            // SetPerkEnabled switches every toggle on.
            defaultButtons();
            // The balance check covers only the join price, not the perks: balance 50 and
            // joinPrice 80 give -30. If the out-of-money dialog setting is off, a JavaScript call
            // is made instead of showing the dialog.
            if (Env.GetMe().getBalance() - joinPrice < 0 && !Env.GetBoolean(data.DefaultKeySet.ENABLE_OUT_OF_MONEY_DIALOG, false)) {
                Env.InvokeLaterJSFunction("showOutOfCoins()");
            } else if (Env.GetClient().IsTransactionWindowEnabled()) {
                Env.ShowDialog(View);
            }
        }

        public void joinGame(long joinPrice) {
            View.JoinGame();
            gameClosed = false;
            duringTheGame = false;
            create = null;
            this.joinPrice = joinPrice;
            defaultButtons();
            // Same check as in createGame, but a short balance opens the wallet dialog rather than
            // making the JavaScript call.
            if (Env.GetMe().getBalance() - joinPrice < 0 && !Env.GetBoolean(data.DefaultKeySet.ENABLE_OUT_OF_MONEY_DIALOG, false)) {
                Env.GetClient().ShowWalletDialog(true, false, com.selmeren.client.content.dialogs.wallet.WalletDialog.dialogs.COINS);
            } else if (Env.GetClient().IsTransactionWindowEnabled()) {
                Env.ShowDialog(View);
            }
        }
       
        /// <summary>
        /// Usefull when player is already in game and wants to buy perks during game
        /// </summary>
        public void buyPerks() {
            // The view gets the bought flags first, so perks already owned are hidden and only new
            // ones can be picked.
            View.BuyPerks(boughtPerks);
            gameClosed = false;
            duringTheGame = true;
            create = null;
            // A zero joinPrice makes the view's total equal the perk prices alone.
            joinPrice = 0;
            Env.ShowDialog(View);
            data.tracking.Tracker.communityPerkButtonPressed();
        }

        public void transactionFinished(int reply) {
            // Reply 0 means success, and every toggle still on is marked bought, including ones
            // that were bought before.
            if (reply == 0) {
                for (int i = 0; i < boughtPerks.Length; i++) {
                    if (View.IsPerkSelected(i)) {
                        boughtPerks[i] = true;
                    }
                }
                // MC_READY is sent only while the dialog is visible, and only before the game
                // starts; in a running game the dialog is simply hidden.
                if (Env.IsVisibleDialog(View)) {
                    if (!duringTheGame) {
                        if (Env.GetBoolean(data.DefaultKeySet.PRINT_GSID_TO_APPLET_LOG, false) && Env.GetMyGame() != null && Env.GetMyGame().getGsid() > 0) {
                            util.Logger.info("gsid: " + Env.GetMyGame().getGsid());
                        }
                        Env.GetClient().addMsg(com.selmeren.client.nio.Protocol.MC_READY);
                    }
                    Env.HideDialog(View);
                }
                // The listener gets its own array, so changes to it don't reach boughtPerks.
                bool[] perkState = new bool[boughtPerks.Length];
                System.Array.Copy(boughtPerks, 0, perkState, 0, boughtPerks.Length);
                Env.GetClient().listener.activatePerks(perkState);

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
            // gameClosed makes the view's prepareToShow price only the perks already bought.
            gameClosed = true;
            showInfoMessage(reason, util.support.Color.black);
        }

        /// <summary>
        /// Both arguments are ignored, and the dialog is only shown again.
        /// </summary>
        public void showRepay(bool timeout, string creatorName) {
            Env.ShowDialog(View);
        }

        private void defaultButtons() {
            for (int i = 0; i < boughtPerks.Length; i++) {
                View.SetPerkEnabled(i, true);
                boughtPerks[i] = false;
            }
        }

        /// <summary>
        /// A value ending in '%' is taken as a percent of value: the floor of the absolute share,
        /// with the sign put back. For example, value 250 with "-3%" gives floor(7.5) = 7, so -7.
        /// Any other string is a flat amount; a '%' at index 0 fails the &gt; 0 test, and int.Parse
        /// throws on text that isn't a number.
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

        /// <summary>
        /// Adds the configured GP_FEE and the optional extra fee, both computed on the same value.
        /// </summary>
        public long getTotalFee(long value) {
            long gpFee = getFee(value, Env.GetString(data.DefaultKeySet.GP_FEE));
            long extFee = extraFee != null ? getFee(value, extraFee) : 0;
            return gpFee + extFee;
        }

        public void addExtraFee(string fee) {
            extraFee = fee;
        }

        public void hideDialog() {
            Env.HideDialog(View);
        }

        /// <summary>
        /// Marks restorePerks index of perks as already paid for and pre-selected
        /// </summary>
        public void restorePerks(int perkMask) {
            // Walks the mask from its lowest bit, e.g. mask 5 (binary 101) marks perks 0 and 2.
            // The loop stops once no set bits remain, never runs for a zero or negative mask, and
            // throws if a bit lies beyond boughtPerks.Length.
            int pm = perkMask;
            int i = 0;
            while(pm > 0) {
                if((pm & 1) != 0) {
                    boughtPerks[i] = true;
                    View.SetPerkSelected(i, true);
                    View.SetPerkEnabled(i, false);
                }
                pm = pm >> 1;
                i++;
            }
        }

        /// <summary>
        /// Resets all perks as not paid for
        /// </summary>
        public void resetPerks() {
            // Undoes restorePerks for every perk: no perk is paid for, and the view's toggles are
            // switched off and then on.
            for (int i = 0; i < boughtPerks.Length; i++) {
                boughtPerks[i] = false;
                View.SetPerkSelected(i, false);
                View.SetPerkEnabled(i, true);
            }
        }        

        private void showInfoMessage(string reason, util.support.Color fg) {
            // Plain text is wrapped in a centred HTML paragraph; text that already starts with
            // "<html>" after trimming is passed through as it is.
            if (!reason.Trim().StartsWith("<html>")) {
                reason = "<html><p align=center>" + reason + "</p></html>";
            }
            View.ShowInfoMessage(reason, fg);
            Env.ShowDialog(View);
        }

    }
}
