/*
 * Message under S_UPDATE_BALANCES. Its constructor allocates BALANCES_COUNT (10) zeroed balances,
 * next to the jackpot and super-pot totals.
 */
using games.renranex.common;
using com.selmeren.nio;
namespace games.renranex.common.cmd
{
	sealed public class SYAUpdateBalancesMsg : com.selmeren.nio.Msg
	{
		public long[] balances;
		public long balanceJackpot;
		public long balanceSuperPot;
		
		public SYAUpdateBalancesMsg() : base(YAProtocol.S_UPDATE_BALANCES)
		{
			balances = new long[YAProtocol.BALANCES_COUNT];
		}
	}
}
