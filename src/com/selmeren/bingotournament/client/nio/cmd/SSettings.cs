using System.Collections.Generic;
using com.selmeren.bingotournament.client.data;
using com.selmeren.nio;

namespace com.selmeren.bingotournament.client.nio.cmd
{
	/// <summary>
	/// All tournament types the server offers, hidden and closed ones included.
	/// </summary>
	public sealed class SSettings : Msg
	{
		[CollectionType(Type = typeof(TournamentSettings))]
		public List<TournamentSettings> settings;

		public SSettings() : base(BTProtocol.S_SETTINGS)
		{
			settings = new List<TournamentSettings>();
		}
	}
}
