/*
 * Message under S_FINISHED_GAME_INFO describing one finished game. It has the fields of
 * SYAFinishedGameItem plus a mode, and its player entries also carry a card and bonus counts.
 */
using com.selmeren.client.nio.cmd;
using games.renranex.common;
using com.selmeren.nio;
namespace games.renranex.common.cmd
{
	public class SYAFinishedGameInfoMsg : com.selmeren.nio.Msg
	{
		public long roundId;
		public int gameId;
		public int port;
		public long pot;
		public int time;
		public int mode;
		public YAFinishedGamePlayerItem[] players;
		public long gsid;

		public SYAFinishedGameInfoMsg() : base(YAProtocol.S_FINISHED_GAME_INFO)
		{
		}
	}
}
