/*
 * Swallows a fixed set of message ids so they have no effect in this state, over a
 * BasicStateCommon parent. Each listed Msg id falls into an empty case, and every other id is
 * delegated to the parent.
 */
using System;

using com.selmeren.nio;

using Message = com.selmeren.client.nio.Message;
using Protocol = com.selmeren.client.nio.Protocol;

namespace com.selmeren.client.state {

public class BasicStateNoBank : State {

	public BasicStateNoBank()
		: base(new BasicStateCommon()) {
	}


	public BasicStateNoBank(BasicStateCommon state)
		: base(state) {
	}

	override public void processMessage(Msg m) {
		switch (m.getId()) {
			case 311:
			case 321:
			case 326:
			case 339:
			case 346:
			case 347:
			case 362:
			case 378:
			case 920:
			{
				break;
			}

			case 900:
			case 913:
			case 914: {
				break;
			}
			
			case 119:
			case 124:
			case 127:
			case 133:
			case 136:
			case 137:
			case 144:
			case 145:
			case 146:
			case 154:
			case 176:
			case 193:
			case 195:
			case 201: {
				break;
			}

			default: {
				base.processMessage(m); //anything else goes to parent
				break;
			}
		}
	}

	/// <summary>
	/// The Message overload drops its own, shorter list, which includes 159 and 192; the queue
	/// state passes these ids to the listener instead.
	/// </summary>
	override public void processMessage(Message m) {
		switch (m.getId()) {
			case 159:
			case 175:
			case 192:
			case 324:
			case 339:
			case 348: {
				break;
			}

			default: {
				base.processMessage(m); //anything else goes to parent
				break;
			}
		}
	}

	override public String ToString() {
		return "NoBank";
	}
}
}
