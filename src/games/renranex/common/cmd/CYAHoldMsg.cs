/*
 * Message under C_HOLD carrying a die index and a hold flag. The parameterless constructor gives
 * -1 and false.
 */
using com.selmeren.nio;
namespace games.renranex.common.cmd
{
	sealed public class CYAHoldMsg : com.selmeren.nio.Msg
	{
		public int dieIndex;
		public bool hold;
		
		public CYAHoldMsg() : this(-1, false)
		{
		}
		
		public CYAHoldMsg(int dieIndex, bool hold) : base(games.renranex.common.YAProtocol.C_HOLD)
		{
			this.dieIndex = dieIndex;
			this.hold = hold;
		}
	}
}
