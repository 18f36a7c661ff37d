/*
 * Handles messages while snooping a game. Moves, new rounds and results go to the listener, and an
 * aborted round or a stopped join returns to the hall. Leaving sends MC_DESNOOP and records a
 * tracker event with the current game's join price and type. Both overloads send unhandled ids to
 * the game-state parent.
 */
using com.selmeren.client.data.tracking;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;

namespace com.selmeren.client.state
{
	public class BasicStateSnooping : State
	{
		public BasicStateSnooping() : base(new BasicStateGameCommon())
		{
		}

		public BasicStateSnooping(BasicStateGameCommon state) : base(state)
		{
		}

		public override void processMessage(Msg m)
		{
			switch (m.getId())
			{
				case Protocol.SC_MOVE:
					listener.snoopMove(m);
					break;
				case Protocol.SC_OPPONENT_MOVE:
					listener.oppMakeMove(m);
					break;
				case Protocol.SC_YOUR_MOVE:
					listener.youMakeMove(m);
					break;
				case Protocol.SC_NEXT_ROUND:
					// The vote is recorded only if the result dialog is open; otherwise the
					// message is dropped.
					if (listener.resultDialog != null)
					{
						listener.resultDialog.setVote(((SNextRound) m).name, ((SNextRound) m).want);
					}

					break;
				case Protocol.SC_ROUND_RESULT:
					listener.roundResult(m);
					break;
				case Protocol.SC_ABORT_ROUND:
					setState(ClientFSM.STATE_HALL);
					break;
				case Protocol.SC_GAME_ABORTED:
					listener.gameAborted();
					break;
				// DESNOOP and AUTOCLOSE end snooping the same way. The tracker reads
				// Env.GetMyGame(), so that game must still be set when either arrives.
				case Protocol.SC_DESNOOP:
				case Protocol.SC_AUTOCLOSE:
					sendMsg(Protocol.MC_DESNOOP);
					TrackerAWS.LobbyEventGame(Evt.SNOOP_GAME_END, Env.GetMyGame().getJoinPrice(), Env.GetMyGame().getTypeForTracker());
					break;
				case 347:
					sendMsg(m);
					Tracker.lobby("SNOOP", "BACK");
					break;
				case Protocol.SC_STOP_NEW_ROUND:
					listener.joinStopped();
					setState(ClientFSM.STATE_HALL);
					break;
				case Protocol.SC_NEW_ROUND:
					listener.newRound(m);
					break;
				case Protocol.SC_PERSONAL_ROUND_RESULT:
					listener.personalRoundResult((SPersonalRoundResultMsg) m);
					break;
				case Protocol.SC_PLAY_AGAIN:
				// Consumed without action so they never reach the parent.
				case 126:
				case 196:
				case 346:
					break;
				default:
					base.processMessage(m);
					break;
			}
		}

		public override void processMessage(Message m)
		{
			short id = m.getId();
			switch (id)
			{
				case Protocol.SC_OPPONENT_MOVE:
					listener.oppMakeMove(m);
					break;
				case Protocol.SC_YOUR_MOVE:
					listener.youMakeMove(m);
					break;
				case Protocol.SC_MOVE:
					listener.snoopMove(m);
					break;
				case Protocol.SC_ROUND_RESULT:
					listener.roundResult(m);
					break;
				case Protocol.SC_REMOVE_OPPONENT:
					// The state is switched before robotReplaced runs, so the listener already
					// sees the new state.
					setState(5);
					listener.robotReplaced();
					break;
				case Protocol.SC_NEW_ROUND:
					listener.newRound(m);
					break;
				case Protocol.SC_KEYBOARD:
					sendMsg(m);
					break;
				default:
					base.processMessage(m);
					break;
			}
		}

		public override string ToString()
		{
			return "Snooping";
		}
	}
}
