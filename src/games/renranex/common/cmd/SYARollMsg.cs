/*
 * Message under S_ROLL carrying a player id and a dice array that stays null until filled.
 */
using games.renranex.common;
using com.selmeren.nio;
namespace games.renranex.common.cmd
{
	sealed public class SYARollMsg : com.selmeren.nio.Msg
	{
		public int playerId;
		public int[] dice;
		
		public SYARollMsg() : base(YAProtocol.S_ROLL)
		{
		}
	}
}
