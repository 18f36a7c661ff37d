/*
 * Message under S_MOVE naming a player, a row and a column. Every value is -1 by default.
 */
using games.renranex.common;
using com.selmeren.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.util.support;
namespace games.renranex.common.cmd
{
	sealed public class SYAMoveMsg : com.selmeren.nio.Msg
	{
		public int row;
		public int col;
		public int playerId;
		
		public SYAMoveMsg() : this(-1, -1, -1)
		{
		}
		
		/// <summary>
		/// The parameters come as playerId, col, row, so col comes before row, unlike CYAMoveMsg.
		/// </summary>
		public SYAMoveMsg(int playerId, int col, int row) : base(games.renranex.common.YAProtocol.S_MOVE)
		{
			this.playerId = playerId;
			this.row = row;
			this.col = col;
		}
	}
}
