/*
 * Message under S_SHOW_JACKPOT carrying a balance and a name, both unset by the constructor.
 */
using games.renranex.common;
using com.selmeren.nio;
namespace games.renranex.common.cmd
{
	sealed public class SYAShowJackpotMsg : com.selmeren.nio.Msg
	{
		public long balance;
		public string name;
		
		public SYAShowJackpotMsg() : base(YAProtocol.S_SHOW_JACKPOT)
		{
		}
	}
}
