/*
 * Message under C_MOVE carrying a row and a column. The parameterless constructor sets both to -1.
 */
using com.selmeren.nio;
namespace games.renranex.common.cmd
{
	sealed public class CYAMoveMsg : com.selmeren.nio.Msg
	{
		public int row;
		public int col;
		
		public CYAMoveMsg() : this(-1, -1)
		{
		}
		
		public CYAMoveMsg(int row, int col) : base(games.renranex.common.YAProtocol.C_MOVE)
		{
			this.row = row;
			this.col = col;
		}
	}
}
