/*
 * Handles messages while the player is practising. Ids it does not handle go to the game-state
 * parent, which is a new BasicStateGameCommon unless one is given. SC_DESNOOP queues
 * MC_STOP_PRACTISING. A user list ends practice: the list is forwarded, the game id is cleared to
 * -1 and the client returns to the hall.
 */
using com.selmeren.client.nio;
using com.selmeren.nio;

namespace com.selmeren.client.state
{
	public class BasicStatePractising : State
	{
		public BasicStatePractising() : base(new BasicStateGameCommon())
		{
		}

		public BasicStatePractising(BasicStateGameCommon state) : base(state)
		{
		}

		public override void processMessage(Msg m)
		{
			switch (m.getId())
			{
				case Protocol.SC_PLAY_AGAIN:
					listener.continuePractising();
					break;
				case Protocol.SC_DESNOOP:
					addMsg(Protocol.MC_STOP_PRACTISING);
					com.selmeren.client.data.tracking.Tracker.lobby("PRACTICE", "BACK");
					break;
				case Protocol.SC_NEW_OPPONENT:
					listener.practising();
					break;
				case Protocol.SC_USERLIST:
					sendMsg(m);
					listener.setGameID(-1);
					setState(ClientFSM.STATE_HALL);
					break;
				default:
					base.processMessage(m);
					break;
			}
		}

		public override void processMessage(Message m)
		{
			short id = m.getId();
			if (327 == id)
			{
				listener.youMovePractising(m);
			}
			else
			{
				base.processMessage(m);
			}
		}

		public override string ToString()
		{
			return "Practising";
		}
	}
}
