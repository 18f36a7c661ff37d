/*
 * Serializable record of one finished game. SYAAddFinishedGameMsg carries one of them and
 * SYAFinishedGamesMsg carries an array.
 */
using com.selmeren.client.nio.cmd;
using games.renranex.common;
using com.selmeren.nio;
using System;
namespace games.renranex.common.cmd
{
	[com.selmeren.nio.Serializable]
	public class SYAFinishedGameItem
	{
		public long roundId;
		public int gameId;
		public int port;
		public long pot;
		public int time;
		public YAPlayerItemInList[] players;
		public long gsid;
	}
}
