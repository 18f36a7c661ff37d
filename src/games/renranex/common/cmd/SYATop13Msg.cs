/*
 * Message under S_TOP13. Its constructor preallocates 16 null record slots and stores a volatile
 * current round time.
 */
using games.renranex.common;
using com.selmeren.nio;
namespace games.renranex.common.cmd
{
	sealed public class SYATop13Msg : com.selmeren.nio.Msg
	{
		public YATop13Item[] records;
		public volatile int currentRoundTime;
		
		public SYATop13Msg() : this(0)
		{
		}
		
		public SYATop13Msg(int currentRoundTime) : base(YAProtocol.S_TOP13)
		{
			this.currentRoundTime = currentRoundTime;
			records = new YATop13Item[16];
		}
	}
}
