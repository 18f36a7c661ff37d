using com.selmeren.bingotournament.client.nio;
using com.selmeren.bingotournament.client.nio.cmd;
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
		private readonly BTListener gameListener;

		public BTStateGameEntrance(BasicStateGameCommon state) : base(state)
		{
			gameListener = (BTListener)listener;
		}

		public override void processMessage(Msg m)
		{
			switch (m.getId())
			{
				case Protocol.S_YOU_MAKE_MOVE:
					setState(State.GAME_YOU_MOVE);
					listener.youMakeMove(m);
					break;

				case BTProtocol.S_STAGE_FINISHED:
					// The stage can end before its round starts, when the opponent leaves
					// during the intro.
					setState(State.GAME_ROUND_END);
					gameListener.GameFinished((SStageFinished)m);
					break;

				default:
					base.processMessage(m);
					break;
			}
		}
	}
}
