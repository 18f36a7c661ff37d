/*
 * Dialog that offers a suggested queue in place of the one the player asked for, built from an
 * SUnqueue message. Accepting enqueues with the suggested mode, bet and players, and waiting
 * enqueues with the message's original mode, bet and players. Close, accept and wait all hide the
 * view and log a tracking event with the suggested mode and bet. createOptions and
 * GetModeNameForTracker are hooks for subclasses; the base class adds nothing and reports
 * "UNKNOWN".
 */
using com.selmeren.client.content.screens.main.game.creategame.view;
using UnityEngine;
using com.selmeren.client.nio.cmd;
using com.selmeren.util;
using com.selmeren.client.data.tracking.aws;

namespace com.selmeren.client.content.screens.main.game.creategame
{
    public class SuggestedGameDialog
    {
        protected SUnqueue msg;
        protected int mode;
        protected int bet;
        protected int players;

        protected readonly SuggestedGameDialogView peer;
        public SuggestedGameDialog(SUnqueue m)
        {
            peer = SuggestedGameDialogView.Create(this);
            this.mode = m.suggestedMode;
            this.bet = m.suggestedBet;
            this.players = m.suggestedPlayers;
            msg = m;
            // Called last, so an override can already use peer and the suggested fields.
            createOptions();
        }
        public void show()
        {
            peer.Show();
        }
        public void onClose()
        {
            peer.Hide();
            TrackerAWS.SuggestedGameDialogEvent(Evt.CLOSE, GetModeNameForTracker(this.mode), this.bet);
        }

        public void onAccept()
        {
            peer.Hide();
            Env.GetClient().addMsg(new CEnqueue(msg.suggestedMode, msg.suggestedBet, msg.suggestedPlayers));
            TrackerAWS.SuggestedGameDialogEvent(Evt.ACCEPT, GetModeNameForTracker(this.mode), this.bet);
        }

        public void onWait()
        {
            peer.Hide();
            // Uses the originally requested values, not the suggested ones.
            Env.GetClient().addMsg(new CEnqueue(msg.mode, msg.bet, msg.players));
            TrackerAWS.SuggestedGameDialogEvent(Evt.WAIT, GetModeNameForTracker(this.mode), this.bet);
        }

        protected virtual void createOptions()
        {
        }

        protected virtual string GetModeNameForTracker(int mode)
        {
            return "UNKNOWN";
        }

    }
}
