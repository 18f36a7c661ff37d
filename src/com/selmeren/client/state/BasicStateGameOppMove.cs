/*
 * Handles incoming messages while the opponent is to move, layered over a BasicStateGameMove
 * parent that receives every id not matched here. Both overloads pass id 140 to listener.oppMove.
 * Only the Msg overload also reports opponent timeouts (158) and forwards ids 312 and 340
 * unchanged through sendMsg.
 */
using System;

using com.selmeren.nio;

using Message = com.selmeren.client.nio.Message;
using Protocol = com.selmeren.client.nio.Protocol;

namespace com.selmeren.client.state {

public class BasicStateGameOppMove : State {

	public BasicStateGameOppMove()
		: base(new BasicStateGameMove()) {
	}

	public BasicStateGameOppMove(BasicStateGameMove state)
		: base(state) {

	}

	override public void processMessage(Msg m) {
		switch (m.getId()) {
			case 140:
				listener.oppMove(m);
				break;
			case 158:
				listener.oppTimeout(((Msg.Str) m).Value);
				break;

			case 312:
			case 340:
				sendMsg(m);
				break;
			default:
				base.processMessage(m); //anything else goes to parent
				break;
		}
	}

	override public void processMessage(Message m) {

		switch (m.getId()) {
			case 140: {
				listener.oppMove(m);
				break;
			}
			default: {
				base.processMessage(m); //anything else goes to parent
				break;
			}
		}
	}

	override public String ToString() {
		return "Game: Opp Move";
	}
}
}
