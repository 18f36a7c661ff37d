/*
 * Serializable player entry of SYASnoopMsg. Next to id, name and perk mask, it has a left flag, a
 * card and bonus counts.
 */
using System;
using com.selmeren.nio;
using com.selmeren.util.support;
namespace games.renranex.common.cmd
{
	[com.selmeren.nio.Serializable]
	sealed public class YAPlayerSnoopItem
	{
		public int id;
		public string name;
		public bool left;
		public int perkMask;
		public int[][] card;
		public int[] bonusCount;
	}
}
