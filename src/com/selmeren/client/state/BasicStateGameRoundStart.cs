/*
 * Handles messages at the start of a round, where the server decides whose turn comes first. In
 * both overloads, id 141 moves to state 7 and shows the opponent making a move. Id 143 moves to
 * state 6, asks the local player to move and plays the turn sound. The Msg overload also reports
 * timeouts, forwards ids 312 and 340, and starts the tutorial.
 */
using System;

using com.selmeren.client.data;
using com.selmeren.nio;

using Message = com.selmeren.client.nio.Message;
using Protocol = com.selmeren.client.nio.Protocol;

namespace com.selmeren.client.state {

public class BasicStateGameRoundStart : State {

	public BasicStateGameRoundStart()
		: base(new BasicStateGameCommon()) {
	}

	public BasicStateGameRoundStart(BasicStateGameCommon state)
		: base(state) {
	}

	override public void processMessage(Msg m) {
		switch (m.getId()) {
			case 141:
				setState(7);
				listener.oppMakeMove(m);
				break;

			case 143:
				setState(6);
				listener.youMakeMove(m);
				Env.GetAudioSystem().play(DefaultKeySet.SF_YOUR_TURN_SOUND);
				break;
				
			case 158:
				listener.oppTimeout(((Msg.Str) m).Value);
				break;

			case 312:
			case 340: {
				sendMsg(m);
				break;
			}
			
			case 914: {
				// The tutorial path switches to state 11 and sends MC_START_PRACTISING. It then
				// queues a Msg.Str 335 carrying the tutorial button key on the client.
				setState(11);
				sendMsg(Protocol.MC_START_PRACTISING);
				listener.startTutorial();
				Env.GetClient().addMsg(new Msg.Str(335, DefaultKeySet.UI_TUTORIAL_BUTTON));
				break;
			}
			default:
				base.processMessage(m); //anything else goes to parent
				break;
		}
	}

	override public void processMessage(Message m) {
		switch (m.getId()) {
			case 141:
				setState(7);
				listener.oppMakeMove(m);
				break;

			case 143:
				setState(6);
				listener.youMakeMove(m);
				Env.GetAudioSystem().play(DefaultKeySet.SF_YOUR_TURN_SOUND);
				break;

			default:
				base.processMessage(m); //anything else goes to parent
				break;
		}
	}
	override public String ToString() {
		return "Game: Round Start";
	}
}
}
