/*
 * Message under S_ROUND_SETTINGS with four timings stored as shorts, plus two long limits that the
 * constructors do not set.
 */
using com.selmeren.nio;
namespace games.renranex.common.cmd
{
	sealed public class SYARoundSettingsMsg : com.selmeren.nio.Msg
	{
		public short roundTime;
		public short buyRoundTime;
		public short roundCountdown;
		public short buyRoundCountdown;
		public long priceToJoin;
		public long jackpotLimit;
		
		public SYARoundSettingsMsg() : this(0, 0, 0, 0)
		{
		}
		
		/// <summary>
		/// Each int is cast to short, so values above 32767 wrap: 40000 becomes -25536.
		/// </summary>
		public SYARoundSettingsMsg(int roundTime, int buyRoundTime, int roundCountdown, int buyRoundCountdown) : base(games.renranex.common.YAProtocol.S_ROUND_SETTINGS)
		{
			this.buyRoundTime = (short) buyRoundTime;
			this.roundTime = (short) roundTime;
			this.roundCountdown = (short) roundCountdown;
			this.buyRoundCountdown = (short) buyRoundCountdown;
		}
	}
}
