/*
 * Serializable result row that SYARoundResult keeps in its map and decodes field by field in
 * readImpl. All five counters are 16-bit shorts, so they range from -32768 to 32767.
 */
using System;
namespace games.renranex.common.cmd
{
	[com.selmeren.nio.Serializable]
	sealed public class YAResultEntry
	{
		public string name;
		public short scores;
		public short renraNexs;
		public short time;
		public short totalTopPoints;
		public short totalBottomPoints;
		
		public YAResultEntry()
		{
		}
		
		public YAResultEntry(string name, short scores, short renraNexs, short time, short totalTopPoints, short totalBottomPoints)
		{
			this.name = name;
			this.scores = scores;
			this.renraNexs = renraNexs;
			this.time = time;
			this.totalTopPoints = totalTopPoints;
			this.totalBottomPoints = totalBottomPoints;
		}
	}
}
