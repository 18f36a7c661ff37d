using com.selmeren.bingotournament.client.nio;
using com.selmeren.bingotournament.client.nio.cmd;
using com.selmeren.client.state;
using com.selmeren.nio;

namespace com.selmeren.bingotournament.client.state
{
	/// <summary>
	/// The round is running: balls come in, claims are sent and judged, until the stage's result.
	/// Anything else goes to the base move states.
	/// </summary>
	public class BTStateGameYouMove : BasicStateGameYouMove
	{
		private readonly BTListener gameListener;

		public BTStateGameYouMove() : base(new BasicStateGameMove(new BasicStateGameCommon(new BTStateCommon())))
		{
			gameListener = (BTListener)listener;
		}

		public override void processMessage(Msg m)
		{
			switch (m.getId())
			{
				case BTProtocol.S_BINGO_MOVE:
					gameListener.game.NewBall((STBingoMove)m);
					break;

				case BTProtocol.S_CLAIMED:
					gameListener.game.Claimed((SClaimed)m);
					break;

				case BTProtocol.S_FALSE_CLAIM:
					gameListener.game.FalseClaim((SFalseClaim)m);
					break;

				case BTProtocol.C_CLAIM:
				case BTProtocol.C_MARKED_CELLS:
					sendMsg(m);
					break;

				case BTProtocol.S_STAGE_FINISHED:
					// The state changes first, so balls or claims still under way are dropped by
					// the round-end state.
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
