/*
 * Message under S_SCORE carrying a score, a place and a new-move flag. The parameterless
 * constructor gives 0, -1 and false.
 */
using games.renranex.common;
using com.selmeren.nio;
namespace games.renranex.common.cmd
{
	sealed public class SYAScoreMsg : com.selmeren.nio.Msg
	{
		public int score;
		public int place;
		public bool newMove;
		
		public SYAScoreMsg() : this(0, -1, false)
		{
		}
		
		public SYAScoreMsg(int score, int place, bool newMove) : base(YAProtocol.S_SCORE)
		{
			this.score = score;
			this.place = place;
			this.newMove = newMove;
		}
	}
}
