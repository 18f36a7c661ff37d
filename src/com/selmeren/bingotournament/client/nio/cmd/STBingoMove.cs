using com.selmeren.nio;

namespace com.selmeren.bingotournament.client.nio.cmd
{
	/// <summary>
	/// The next ball drawn, with the opponent's marked cells packed into bits.
	/// </summary>
	public sealed class STBingoMove : Msg
	{
		public byte ball;
		public int opponentCard;

		public STBingoMove() : this(0, 0)
		{
		}

		public STBingoMove(byte ball, int opponentCard) : base(BTProtocol.S_BINGO_MOVE)
		{
			this.ball = ball;
			this.opponentCard = opponentCard;
		}
	}
}
