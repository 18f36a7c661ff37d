/*
 * Default handling for an NClient. Ping resets the ping counter and is answered with PONG, PONG is
 * written out directly, 101 calls onConnect and 100 calls onDisconnect with its text. Other ids go
 * to the base state.
 */
using com.selmeren.nio;

namespace com.selmeren.nio.single
{
	public class BasicState : AbstractState
	{

		public BasicState() : base()
		{
		}

		public BasicState(AbstractState abstractState) : base(abstractState)
		{
		}
		public virtual void processMessage(NClient c, Msg m)
		{
			switch (m.getId())
			{
				case 102:
					lock (c.mutex)
					{
						c.ping = 0;
					}
					c.addMsg(Msg.PONG);
					break;
				case 103:
					c.send(m);
					break;
				case 101:
					c.onConnect();
					break;
				case 100:
					c.onDisconnect(((Msg.Str)m).Value);
					break;
				default:
					base.processMessage(c, m);
					break;
			}
		}

	}
}
