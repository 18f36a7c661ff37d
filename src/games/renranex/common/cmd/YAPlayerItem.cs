/*
 * Serializable player record of id, name and perk mask, used in the players array of
 * SYANewRoundMsg.
 */
using System;
namespace games.renranex.common.cmd
{
	[com.selmeren.nio.Serializable]
	sealed public class YAPlayerItem
	{
		public int id;
		public string name;
		public int perkMask;
		
		public YAPlayerItem()
		{
		}
		
		public YAPlayerItem(int id, string name, int perkMask)
		{
			this.id = id;
			this.name = name;
			this.perkMask = perkMask;
		}
	}
}
