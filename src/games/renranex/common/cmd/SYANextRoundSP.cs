/*
 * Message under S_NEXT_ROUND_SP carrying a current-round flag and a pot. The parameterless
 * constructor gives false and 0.
 */
using games.renranex.common;
using com.selmeren.nio;
namespace games.renranex.common.cmd
{
	sealed public class SYANextRoundSP : com.selmeren.nio.Msg
	{
		public bool currentRound;
		public long pot;
		
		public SYANextRoundSP() : this(false, 0)
		{
		}
		
		public SYANextRoundSP(bool currentRound, long pot) : base(games.renranex.common.YAProtocol.S_NEXT_ROUND_SP)
		{
			this.currentRound = currentRound;
			this.pot = pot;
		}
	}
}
