/*
 * Handles messages while the local player is to move, over a BasicStateGameMove parent. Both
 * overloads pass id 327 to listener.youMove and delegate every other id to the parent. ToString is
 * sealed, so subclasses keep the "Game: You Move" label.
 */
using System;

using com.selmeren.nio;

using Message = com.selmeren.client.nio.Message;
using Protocol = com.selmeren.client.nio.Protocol;

namespace com.selmeren.client.state {

public class BasicStateGameYouMove : State {


	public BasicStateGameYouMove()
		: base(new BasicStateGameMove()) {
	}

	public BasicStateGameYouMove(BasicStateGameMove state)
		: base(state) {
	}

	override public void processMessage(Msg m) {
		switch (m.getId()) {

			case 327: {
				listener.youMove(m);
				break;
			}
			default: {
				base.processMessage(m); //anything else goes to parent
				break;
			}
		}
	}

	override public void processMessage(Message m) {
		switch (m.getId()) {

			case 327: {
				listener.youMove(m);
				break;
			}
			default: {
				base.processMessage(m); //anything else goes to parent
				break;
			}
		}
	}
	override public sealed String ToString() {
		return "Game: You Move";
	}
}
}
