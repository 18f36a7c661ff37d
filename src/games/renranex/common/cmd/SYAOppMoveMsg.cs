/*
 * Message under S_OPP_MOVE carrying a player, a row, a column and a dice array. Both constructors
 * leave the dice array null.
 */
using games.renranex.common;
using com.selmeren.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.util.support;
namespace games.renranex.common.cmd
{
	sealed public class SYAOppMoveMsg : com.selmeren.nio.Msg
	{
		public int row;
		public int col;
		public int playerId;
		public int[] dice;
		
		public SYAOppMoveMsg() : this(-1, -1, -1)
		{
		}
		
		/// <summary>
		/// The argument order is playerId, col, row, as in SYAMoveMsg.
		/// </summary>
		public SYAOppMoveMsg(int playerId, int col, int row) : base(games.renranex.common.YAProtocol.S_OPP_MOVE)
		{
			this.playerId = playerId;
			this.row = row;
			this.col = col;
		}
	}
}
