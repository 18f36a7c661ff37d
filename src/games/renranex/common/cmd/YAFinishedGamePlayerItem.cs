/*
 * Serializable per-player result of a finished game. It is like YAPlayerItemInList but also
 * carries the player's card and bonusCount arrays.
 */
using com.selmeren.client.nio.cmd;
using games.renranex.common;
using com.selmeren.nio;
using System;
namespace games.renranex.common.cmd
{
	[com.selmeren.nio.Serializable]
	public class YAFinishedGamePlayerItem
	{
		public int id;
		public string name;
		public int score;
		public int place;
		public long gainMoney;
		public int gainExp;
		public int[][] card;
		public int[] bonusCount;
	}
}
