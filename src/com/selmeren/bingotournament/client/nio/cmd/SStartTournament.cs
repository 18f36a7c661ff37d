using com.selmeren.bingotournament.client.data;
using com.selmeren.nio;

namespace com.selmeren.bingotournament.client.nio.cmd
{
	/// <summary>
	/// The tournament the server made for the player's start request.
	/// </summary>
	public sealed class SStartTournament : Msg
	{
		public Tournament tournament;

		public SStartTournament() : base(BTProtocol.S_START_TOURNAMENT)
		{
		}
	}
}
