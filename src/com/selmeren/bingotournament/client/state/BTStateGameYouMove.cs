using com.selmeren.bingotournament.client.nio;
using com.selmeren.bingotournament.client.nio.cmd;
using com.selmeren.client.state;
using com.selmeren.nio;

namespace com.selmeren.bingotournament.client.state
{
	/// <summary>
	/// The round is running: balls come in, claims are sent and judged, until the stage's result
	/// (BTStateGameCommon). Anything else goes to the base move states.
	/// </summary>
	public class BTStateGameYouMove : BasicStateGameYouMove
	{
		private readonly BTListener gameListener;

		public BTStateGameYouMove() : base(new BasicStateGameMove(new BTStateGameCommon(new BTStateCommon())))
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

				default:
					base.processMessage(m);
					break;
			}
		}
	}
}
