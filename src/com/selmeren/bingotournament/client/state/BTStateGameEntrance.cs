using com.selmeren.client.nio;
using com.selmeren.client.state;
using com.selmeren.nio;

namespace com.selmeren.bingotournament.client.state
{
	/// <summary>
	/// The opponent is found and the round dealt; the intro and the countdown run. The round
	/// starts with the server's S_YOU_MAKE_MOVE: both players play at once, so there is no
	/// opponent's turn. Anything else goes to the base entrance state.
	/// </summary>
	public class BTStateGameEntrance : BasicStateGameEntrance
	{
		public BTStateGameEntrance(BasicStateGameCommon state) : base(state)
		{
		}

		public override void processMessage(Msg m)
		{
			switch (m.getId())
			{
				case Protocol.S_YOU_MAKE_MOVE:
					setState(State.GAME_YOU_MOVE);
					listener.youMakeMove(m);
					break;

				default:
					base.processMessage(m);
					break;
			}
		}
	}
}
