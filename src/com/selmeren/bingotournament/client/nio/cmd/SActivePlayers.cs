using System.Collections.Generic;
using com.selmeren.nio;

namespace com.selmeren.bingotournament.client.nio.cmd
{
	/// <summary>
	/// How many players are now in each tournament type, keyed by settings id.
	/// </summary>
	public sealed class SActivePlayers : Msg
	{
		[MapType(KeyType = typeof(int), ValueType = typeof(short))]
		public Dictionary<int, short> players;

		public SActivePlayers() : base(BTProtocol.S_ACTIVE_PLAYERS)
		{
			players = new Dictionary<int, short>();
		}
	}
}
