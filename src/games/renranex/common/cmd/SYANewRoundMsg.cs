/*
 * Message using the literal id 160 rather than a YAProtocol constant. Its arrays and player list
 * stay null until filled.
 */
using com.selmeren.nio;
using com.selmeren.util.support;
namespace games.renranex.common.cmd
{
	public sealed class SYANewRoundMsg : Msg
	{
		public sbyte mode;
		public long gsid;
		public int moveTime;
		public long jackpot;
		public long pot;
		public YAPlayerItem[] players;
		public long[] winnings;
		public int[] cups;
		public int[] dice;
		
		public SYANewRoundMsg() : base(160)
		{
		}
	}
}
