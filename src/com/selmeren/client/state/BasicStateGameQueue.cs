/*
 * Handles messages while the player waits in a game's queue, before play starts. The Msg ids
 * handled here cover joining, paying for the seat, aborts, kicks and game start, through the
 * listener, the client's transaction dialog and Env. Several of them switch the client to another
 * numbered state through setState. Ids with empty cases are swallowed, and any id not listed falls
 * through to the parent state.
 */
using System;

using com.selmeren.client.data;
using com.selmeren.client.data.tracking;
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;
using com.selmeren.util;

using Message = com.selmeren.client.nio.Message;
using Protocol = com.selmeren.client.nio.Protocol;

namespace com.selmeren.client.state {

public class BasicStateGameQueue : State {

	/// <summary>
	/// A null parent is replaced by a fresh BasicStateCommon, so the default branches always have a
	/// parent to delegate to.
	/// </summary>
	public BasicStateGameQueue(BasicStateCommon state = null)
		: base(state ?? new BasicStateCommon()) {
	}

	override public void processMessage(Message m) {
		switch (m.getId()) {

			case 159:

				listener.gameCreated(m);
				break;

			case 192:

				listener.joinSuccessful(m);
				break;
				
			default:
				base.processMessage(m); //anything else goes to parent
				break;
		}
	}
	
	override public void processMessage(Msg m) {
		switch (m.getId()) {
			
			case 125: {
				listener.doGameIsUnrated();
				break;
			}
			
			case 120: {
				client.listener.hideTimeOutDialog();
				client.listener.showConnectionProblemDialog(m as SConnectionProblem);
				break;
			}

			case 146: {
				// The repay prompt appears only when the transaction window is enabled; otherwise
				// the message is consumed with no effect.
				if (client.IsTransactionWindowEnabled()) {
					client.getCurrentTransactionDialog().showRepay(
						(m as SRepayTransaction).timeout,
						(m as SRepayTransaction).creatorName);
				}
				break;
			}

			case 123: {
				listener.gameAborted();
				break;
			}
			
			case 119: {
				listener.kickedOut();
				break;
			}

			case 144: {
				switch (((Msg.Int) m).Value) {
					// Results 10, 11, 0 and 4 are ignored; every other value, 16 included, goes to
					// listener.joinFailed.
					case 10:
					case 11:
					case 0:
					case 4: {

						break;
					}
					
					case 16: {
						listener.joinFailed(((Msg.Int)m).Value);
						break;
					}
					
					default: {
						listener.joinFailed(((Msg.Int)m).Value);
						break;
					}
				}

				break;
			}
			
			case 127: {
				listener.showBoard();
				setState(3);
				break;
			}

			case 142: {
				SPayTransaction pt = (SPayTransaction) m;

				// The technical text is optional and is logged only when present; the balance is
				// updated in every case.
				if (!string.ReferenceEquals(pt.technicalMsg, null)) {
					Logger.warn("[Transaction] " + pt.technicalMsg);
				}

				Env.GetMe().setBalance(pt.balance);

				// Without the transaction window, reason 0 queues MC_READY and, for guests, still
				// closes the dialog. Reason 1 shows the add-energy dialog when the room theme is
				// on, or an out-of-money overlay otherwise. Other reasons do nothing here.
				if (!client.IsTransactionWindowEnabled()) {
					if (pt.reason == 0) {
						Env.GetClient().addMsg(Protocol.MC_READY);

						if (Env.GetMe().isGuest()) {
							client.getCurrentTransactionDialog().transactionFinished(pt.reason);
						}
					} else if (pt.reason == 1) {

						if (Env.GetBoolean(DefaultKeySet.ENABLE_ROOM_THEME, false)) {
							Env.ShowAddEnergyDialog(true);
						} else {
							com.selmeren.client.content.dialogs.OutOfMoneyOverlay outOfMoneyOverlay = new com.selmeren.client.content.dialogs.OutOfMoneyOverlay(null);
							outOfMoneyOverlay.Show();
						}
					}
				} else {
					client.getCurrentTransactionDialog().transactionFinished(pt.reason);
				}

				// Reason 1 moves to state 3 whether or not the transaction window is enabled.
				if (pt.reason == 1) {
					setState(3);
				}
				
				break;
			}
			
			case 124: {
				if (Env.GetBoolean(DefaultKeySet.MODE_MONEY, false)) {
					// The finish text is shown only in money mode, when the recreate-after-kick
					// flag (default true) is off and the transaction window is on.
					if (!Env.GetBoolean(DefaultKeySet.NEED_TO_RECREATE_GAME_AFTER_BEEN_KICKED, true)) {
						if (client.IsTransactionWindowEnabled()) {
							// The key is built from the message value, so 5 gives
							// LB_GAME_FINISH_REASON_5; a key that does not exist falls back to the
							// reason 0 text.
							string msgID = "LB_GAME_FINISH_REASON_" + ((Msg.Int)m).Value;
							string text;
							if (Env.Exists(msgID)) {
								text = Env.GetString(msgID);
							} else {
								text = Env.GetString(DefaultKeySet.LB_GAME_FINISH_REASON_0);
							}
							
							Env.GetClient().getCurrentTransactionDialog().gameFinished(text);
						}
					}
				}

				break;
			}
			
			case 121: {
				setState(5);
				listener.gameStarted(((Msg.Str) m).Value);
				Env.GetAudioSystem().play(DefaultKeySet.SF_GAME_STARTS);
				// Only the game's creator reports the join price to the tracker; the game start
				// and round tracking run for every player.
				if (Env.GetMyGame().getCreator() == Env.GetMe().getName()) {
					Tracker.createGameGameStarted(Env.GetMyGame().getJoinPrice());
				}
				Env.GetMyGame().started();
				Tracker.startRound();
				break;
			}

			case 122:
			case 166:
			case 167:
			case 271:
			case 339:
			{
				break;
			}
			
			//Clients' warning/signs of connectivity problems
			case 247: {
				// Ids 247, 248 and 260 each post a game-chat notice whose <name> placeholder is
				// replaced by the message's string value.
				client.contentPane.chat.addInfoMessage(com.selmeren.client.content.chat.ChatType.GAME, Env.GetString(DefaultKeySet.LB_CONNECTION_PROBLEM_NOTIFY).Replace("<name>", ((Msg.Str)m).Value));
				break;
			}

			case 248: {
				client.contentPane.chat.addInfoMessage(com.selmeren.client.content.chat.ChatType.GAME, Env.GetString(DefaultKeySet.LB_CONNECTION_PROBLEM_NOTIFY_2).Replace("<name>", ((Msg.Str)m).Value));
				break;
			}
			
			case 210: {
				setState(1);
				
				// Suggested settings reach the home screen only for a positive bet; a zero or
				// negative bet just returns to state 1.
				if (((SUnqueue) m).suggestedBet > 0) {
					Env.GetClient().contentPane.homeScreen.suggestedSettings((SUnqueue) m);
				}
				break;
			}
			
			case 329:
			case 332:
			case 720: {
				sendMsg(m);
				break;
			}
			
			case 198: {
				listener.creator(((Msg.Str) m).Value);
				break;
			}

			case 260: {
				client.contentPane.chat.addInfoMessage(com.selmeren.client.content.chat.ChatType.GAME, Env.GetString(DefaultKeySet.LB_RECONNECTED_NOTIFY).Replace("<name>", ((Msg.Str)m).Value));
				break;
			}
			
			default:
				base.processMessage(m);
				break;
		}
	}
	
	override public String ToString() {
		return "Game Queue";
	}
}
}
