/*
 * Splits the player's total balance between play money and savings. Slider positions 0 to 1 map to
 * a play share of 10% to 100% of the total. Show requests the bank balance from the server and
 * starts from the player's balance alone; the server's reply arrives through SetSavingsBalance.
 * Balance changes on the player arrive through itemChanged while the dialog is open. OnClose sends
 * the chosen play balance and passes the savings to the content pane.
 */
using com.selmeren.client.data;
using com.selmeren.client.data.list;
using com.selmeren.client.data.player;
using com.selmeren.client.nio;
using com.selmeren.client.phone.view;
using com.selmeren.nio;
using com.selmeren.util;

namespace com.selmeren.client.phone {
    /* 
     * class only for Handling events data(gui calculations)
     * it does not implements any gui stuff
     */
    public class SavingWalletDialog : Presenter<SavingWalletDialogView>, ItemListener {
        /// <summary>
        /// Values shown in the dialog; CalculateSavingValues keeps savingsBalance equal to
        /// totalBalance minus playBalance.
        /// </summary>
        private long playBalance, savingsBalance, totalBalance;
        /// <summary>
        /// Last savings value reported through SetSavingsBalance, used to rebuild the total when
        /// the play balance changes.
        /// </summary>
        private long currentSavingBalance;
        /// <summary>
        /// Set by SetSavingsBalance so that the next slider callback, which the slider update
        /// itself may trigger, is skipped once.
        /// </summary>
        private bool spike;  // attempts to purge bounces of slider handle

        public SavingWalletDialog() {
            view = SavingWalletDialogView.Create(this);
            Env.GetMe().addListener(this);
        }

        public void Show() {
            playBalance = 0;
            savingsBalance = 0;
            totalBalance = 0;
            InitPlayerInfo();
            View.ForceShow();
        }

        private void InitPlayerInfo() {
            Env.GetClient().addMsg(Protocol.MC_REQ_BANK_BALANCE);
            playBalance = Env.GetMe().getBalance();
            // savingsBalance is still 0 from Show here, so the total is just the play balance
            // until SetSavingsBalance arrives.
            totalBalance = savingsBalance + playBalance;
            float percent;
            if (totalBalance != 0) {
                // Inverse of the slider mapping: play 300 of 1000 gives (0.3 - 0.1) / 0.9, about
                // 0.222. A play share under 10% gives a negative value.
                percent = (playBalance / (float)totalBalance - 0.1f) / 0.9f;
            } else {
                percent = 0;
            }
            view.SetScrollValue(percent);
            SetPlayerInfo();
        }

        private void SetPlayerInfo() {
            view.SetValuesText(totalBalance, playBalance, savingsBalance);
        }

        public void CalculateSavingValues(float percent) {
            if (spike == true) {
                spike = false;
                return;
            }
            // Example: slider 0.5 maps to 0.55, so a total of 1000 gives play 550 and savings 450;
            // the cast to long truncates.
            float realPercent = percent * 0.9f;
            realPercent += 0.1f;
            playBalance = (long)(realPercent * totalBalance);
            savingsBalance = totalBalance - playBalance;
            // Clamps keep both parts between 0 and the total if the float product overshoots.
            if (playBalance > totalBalance) {
                playBalance = totalBalance;
            }
            if (savingsBalance < 0) {
                savingsBalance = 0;
            }
            SetPlayerInfo();
        }

        public void SetSavingsBalance(long value) {
            currentSavingBalance = value;
            savingsBalance = value;
            totalBalance = playBalance + savingsBalance;
            SetPlayerInfo();
            spike = true;
            updateSliderValue();
        }

        // applies changes if ok button was pressed
        public void OnClose(bool applyChanges) {
            this.View.Hide();
            if (applyChanges) {
                // Queues a long message with id 377 that carries the play balance.
                Env.GetClient().addMsg(new Msg.LongM(377, playBalance));
                Env.GetClient().contentPane.setSavingsBalance(savingsBalance);
            }
        }

        // handles update event from server
        private void setPlayBalance(long balance) {
            // The new total is the server's play balance plus the last savings value set through
            // SetSavingsBalance.
            long newBalance = balance + currentSavingBalance;
            // Changes are ignored while the dialog is hidden or when the total is unchanged.
            if (newBalance != totalBalance && IsShowing()) {
                long difference = newBalance - totalBalance;
                // A drop that would push play below 10% resets play to exactly 10%. Example: total
                // 1000, play 200, new total 800: 200 - 200 = 0 is below 80, so play becomes 80 and
                // savings 720. Otherwise play absorbs the whole difference and savings stays the
                // same.
                if (difference < 0 && playBalance + difference < newBalance / 10) {
                    playBalance = newBalance / 10;
                    savingsBalance = newBalance - playBalance;
                } else {
                    playBalance += difference;
                }
                totalBalance += difference;
                updateAll();
            }
        }

        /// <summary>
        /// Uses the same mapping as InitPlayerInfo; a total of 0 or less puts the slider at 0.
        /// </summary>
        private void updateSliderValue() {
            if (totalBalance > 0) {
                float percent = (playBalance/ (float)totalBalance - 0.1f) / 0.9f;
                view.SetScrollValue(percent);
            } else {
                view.SetScrollValue(0);
            }
        }

        private void updateAll() {
            SetPlayerInfo();

            updateSliderValue();
        }

        /*
         * implements ItemListener
         * update of balance
         */
        public void itemChanged(Item item) {
            // The cast relies on the listener being registered only on the player from
            // Env.GetMe().
            BasicPlayer p = (BasicPlayer)item;
            setPlayBalance(p.getBalance());
        }

        public bool IsShowing() {
            return view.IsActive();
        }
    }
}
