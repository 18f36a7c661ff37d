using System.Collections.Generic;
using com.selmeren.bingotournament.client.data;
using com.selmeren.nio;

namespace com.selmeren.bingotournament.client.nio.cmd
{
	/// <summary>
	/// All tournaments the player is in; it replaces the list the client holds.
	/// </summary>
	public sealed class STournaments : Msg
	{
		[CollectionType(Type = typeof(Tournament))]
		public List<Tournament> tournaments;

		public STournaments() : base(BTProtocol.S_TOURNAMENTS)
		{
			tournaments = new List<Tournament>();
		}
	}
}
