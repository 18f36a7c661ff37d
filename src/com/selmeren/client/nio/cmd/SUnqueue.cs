/*
 * Holds an unqueue message with the mode, bet and player count in use and a suggested mode, bet
 * and player count. The constructor sets none of them, so each stays zero until readImpl reads
 * them.
 */
using System.IO;
using System.Text;

using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
	public class SUnqueue : Msg
	{
		public sbyte mode;
		public int bet;
        public int players;
		public sbyte suggestedMode;
		public int suggestedBet;
		public int suggestedPlayers;

		public SUnqueue():base(210)
		{
        }

		override protected internal void readImpl(BinaryReader @in)
		{
			// Each mode is a signed byte, and the four bet and player values are 32-bit; the
			// current three come before the suggested three.
			mode = @in.ReadSByte();
			bet = @in.ReadInt32();
			players = @in.ReadInt32();
			suggestedMode = @in.ReadSByte();
			suggestedBet = @in.ReadInt32();
			suggestedPlayers = @in.ReadInt32();
        }

		override protected internal void toStringImpl(StringBuilder @out)
		{
			@out.Append(",mode=");
			@out.Append(mode);
			@out.Append(",bet=");
			@out.Append(bet);
			@out.Append(",players=");
			@out.Append(players);
			@out.Append(",suggestedMode=");
			@out.Append(suggestedMode);
			@out.Append(",suggestedBet=");
			@out.Append(suggestedBet);
			@out.Append(",suggestedPlayers=");
			@out.Append(suggestedPlayers);
        }

	}
}
