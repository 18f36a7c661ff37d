/*
 * Handles messages after a round has ended, over a BasicStateGameCommon parent. Both overloads
 * start the next round on id 160 by moving to state 4. Id 124 ends the game: it hides the result
 * buttons and, in money mode, the transaction dialog, stops round tracking and returns to state 1.
 * Unlisted ids go to the parent.
 */
using System;

using com.selmeren.client.data;
using com.selmeren.client.data.tracking;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;

using Fabric.Crashlytics;

using Message = com.selmeren.client.nio.Message;
using Protocol = com.selmeren.client.nio.Protocol;

namespace com.selmeren.client.state {

public class BasicStateGameRoundEnd : State {

	public BasicStateGameRoundEnd()
		: base(new BasicStateGameCommon()) {
	}

	public BasicStateGameRoundEnd(BasicStateGameCommon state)
		: base(state) {
	}

	override public void processMessage(Msg m) {
		switch (m.getId()) {
			case 160: {
				setState(4);
				listener.newRound(m);
				break;
			}
			case 162: {
				break;
			}
			case 901: {
				sendMsg(Protocol.MC_LEAVE_GAME);
				break;
			}
			case 124: {
				// The result dialog may be absent, so its buttons and votes are touched only when
				// it exists.
				if (listener.resultDialog != null) {
					listener.resultDialog.hideButtons();
				}
				if (Env.GetBoolean(DefaultKeySet.MODE_MONEY, false)) {
					Env.GetClient().getCurrentTransactionDialog().hideDialog();
				}
				Tracker.endRound();
				setState(1);
				break;
			}
			
			case 145: { //vote for next round
				if (listener.resultDialog != null) {
					listener.resultDialog.setVote(((SNextRound)m).name, ((SNextRound) m).want);
				}
				break;
			}

			case 133: {
				listener.guestReminder();
				break;
			}

			case 201: {
				listener.guestGameLimit();
				// Reaching the guest game limit also shows the guest reminder, after the limit
				// notice.
				listener.guestReminder();
				break;
			}

			case 331:
				sendMsg(m);
				break;

			default: {
				base.processMessage(m); //anything else goes to parent
				break;
			}
		}
	}

	override public void processMessage(Message m) {
		switch (m.getId()) {
			case 160: {
				setState(4);
				listener.newRound(m);
				break;
			}

			default: {
				base.processMessage(m); //anything else goes to parent
				break;
			}
		}
	}

	override public sealed String ToString() {
		return "Game: Round End";
	}
}
}
