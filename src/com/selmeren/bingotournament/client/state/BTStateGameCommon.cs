using com.selmeren.bingotournament.client.nio;
using com.selmeren.bingotournament.client.nio.cmd;
using com.selmeren.client.state;
using com.selmeren.nio;

namespace com.selmeren.bingotournament.client.state
{
	/// <summary>
	/// Messages shared by the in-game states: the stage's result, which can come before the round
	/// starts (the opponent leaves during the intro) or while it runs. Anything else goes to the
	/// base game-common state.
	/// </summary>
	public class BTStateGameCommon : BasicStateGameCommon
	{
		public BTStateGameCommon(BasicStateCommon state) : base(state)
		{
		}

		public override void processMessage(Msg m)
		{
			switch (m.getId())
			{
				case BTProtocol.S_STAGE_FINISHED:
					// The state changes first, so balls or claims still under way are dropped by
					// the round-end state.
					setState(State.GAME_ROUND_END);
					((BTListener)listener).GameFinished((SStageFinished)m);
					break;

				default:
					base.processMessage(m);
					break;
			}
		}
	}
}
