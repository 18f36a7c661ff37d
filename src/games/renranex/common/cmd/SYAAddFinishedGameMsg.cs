/*
 * Message under S_ADD_FINISHED_GAME holding one SYAFinishedGameItem, which stays null until it is
 * filled.
 */
using com.selmeren.client.nio.cmd;
using games.renranex.common;
using com.selmeren.nio;
namespace games.renranex.common.cmd
{
	public class SYAAddFinishedGameMsg : com.selmeren.nio.Msg
	{
		public SYAFinishedGameItem game;

		public SYAAddFinishedGameMsg() : base(YAProtocol.S_ADD_FINISHED_GAME)
		{
		}
	}
}
