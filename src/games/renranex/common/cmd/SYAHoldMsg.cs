/*
 * Message under S_HOLD with the same die index and hold flag as CYAHoldMsg. The parameterless
 * constructor gives -1 and false.
 */
using com.selmeren.nio;
namespace games.renranex.common.cmd
{
	sealed public class SYAHoldMsg : com.selmeren.nio.Msg
	{
		public int dieIndex;
		public bool hold;
		
		public SYAHoldMsg() : this(-1, false)
		{
		}
		
		public SYAHoldMsg(int dieIndex, bool hold) : base(games.renranex.common.YAProtocol.S_HOLD)
		{
			this.dieIndex = dieIndex;
			this.hold = hold;
		}
	}
}
