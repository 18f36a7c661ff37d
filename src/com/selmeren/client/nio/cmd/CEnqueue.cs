/*
 * Puts the player into a queue as message 353, with a mode, a bet and a player count.
 */
namespace com.selmeren.client.nio.cmd
{
	using Msg = com.selmeren.nio.Msg;

	public sealed class CEnqueue : Msg
	{
		public byte mode;
		public int bet;
		public int players;

		public CEnqueue(int mode, int bet, int players) : base(353)
		{
			// The cast keeps only the low eight bits, so 258 becomes 2 in an unchecked context.
			// mode is sent as one byte, while bet and players take four bytes each.
			this.mode = (byte) mode;
			this.bet = bet;
			this.players = players;
		}

		protected internal override void writeImpl(System.IO.BinaryWriter @out)
		{
			@out.Write(mode);
			@out.Write(bet);
			@out.Write(players);
		}

		protected internal override void toStringImpl(System.Text.StringBuilder @out)
		{
			@out.Append(",mode=");
			@out.Append(mode);
			@out.Append(",bet=");
			@out.Append(bet);
			@out.Append(",players=");
			@out.Append(players);
		}
	}

}
