/*
 * Message under S_INIT_CARD carrying a jagged int card, which is null until filled.
 */
using games.renranex.common;
using com.selmeren.nio;
namespace games.renranex.common.cmd
{
	public class SYAInitCardMsg : com.selmeren.nio.Msg
	{
		public int[][] card;
		
		public SYAInitCardMsg() : base(YAProtocol.S_INIT_CARD)
		{
		}
	}
}
