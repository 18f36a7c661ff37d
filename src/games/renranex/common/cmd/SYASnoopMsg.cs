/*
 * Message using the literal id 175 that gives a full view of one table, from dice and timers to
 * each player's card. Every field stays at its default until filled.
 */
using com.selmeren.nio;
using com.selmeren.util.support;
namespace games.renranex.common.cmd
{
	public sealed class SYASnoopMsg : Msg
	{
		public int gameId;
		public int currentPlayerId;
		public byte mode;
		public long gsid;
		public int moveTime;
		public long jackpot;
		public long pot;
		public byte[] diceValues;
		public bool[] diceHolded;
		public byte rollCount;
		public YAPlayerSnoopItem[] players;
		public long[] winnings;
		public int currentTime;
		public int reserveTime;
		public int[] cups;
		public int[] dice;
		
		public SYASnoopMsg() : base(175)
		{
		}
	}
}
