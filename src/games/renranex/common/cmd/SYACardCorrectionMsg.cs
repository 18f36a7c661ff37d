/*
 * Message under S_CARD_CORRECTON carrying a jagged int card and a bonusCount array. Both stay null
 * until filled.
 */
using games.renranex.common;
using com.selmeren.nio;
namespace games.renranex.common.cmd
{
	sealed public class SYACardCorrectionMsg : com.selmeren.nio.Msg
	{
		public int[][] card;
		public int[] bonusCount;
		
		public SYACardCorrectionMsg() : base(YAProtocol.S_CARD_CORRECTON)
		{
		}
	}
}
