// Part of the game's server stand-in (no counterpart in the game): the players' presence
// (C_IS_PLAYER_ONLINE, asked when a player writes to another in private).
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;

namespace GameServer
{
	public partial class Session
	{
		/// Whether a player of the name exists and has a loaded session on any game's port.
		private void IsPlayerOnline(string name)
		{
			Account a = Accounts.Find(name);
			Send(new SIsPlayerOnline(a != null ? a.Name : name, a != null && Online(a.Id) != null, a != null));
		}

		/// The loaded session of the account, or null.
		private static Session Online(int uid)
		{
			lock (loadedSessions)
				return loadedSessions.Find(s => s.Account != null && s.Account.Id == uid);
		}
	}
}
