/*
 * Message under S_FINISHED_GAMES carrying an array of SYAFinishedGameItem, which is null until
 * filled.
 */
using com.selmeren.client.nio.cmd;
using games.renranex.common;
using com.selmeren.nio;
namespace games.renranex.common.cmd
{
	public class SYAFinishedGamesMsg : com.selmeren.nio.Msg
	{
		public SYAFinishedGameItem[] games;

		public SYAFinishedGamesMsg() : base(YAProtocol.S_FINISHED_GAMES)
		{
		}
	}
}
