/*
 * Serializable player row in the list of SYAFinishedGameItem, holding score, place and gains.
 */
using com.selmeren.client.nio.cmd;
using games.renranex.common;
using com.selmeren.nio;
using System;
namespace games.renranex.common.cmd
{
	[com.selmeren.nio.Serializable]
	public class YAPlayerItemInList
	{
		public int id;
		public string name;
		public int score;
		public int place;
		public long gainMoney;
		public int gainExp;
	}
}
