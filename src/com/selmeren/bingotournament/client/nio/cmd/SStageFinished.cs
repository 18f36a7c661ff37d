using com.selmeren.bingotournament.client.data;
using com.selmeren.nio;

namespace com.selmeren.bingotournament.client.nio.cmd
{
	/// <summary>
	/// The result of a stage's round: the winner's uid (-1 for a draw), the stage played and
	/// whether the tournament is over with it.
	/// </summary>
	public sealed class SStageFinished : Msg
	{
		public long tournamentId;
		public Tournament.Stage stage;
		public int winner;
		public bool tournamentFinished;

		public SStageFinished() : base(BTProtocol.S_STAGE_FINISHED)
		{
		}
	}
}
