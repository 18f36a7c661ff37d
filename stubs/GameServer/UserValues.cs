// Part of the game's server stand-in (no counterpart in the game): the user values that the client
// keeps on the platform (C_SET_USER_VALUE: the launch count, the rating dialog's "don't show
// again", ...), kept per account for the server's run, each game's own apart and the common ones
// shared, and sent back at the next login as S_PARAM lines, which the loading client puts; the
// personal status text that the account set goes with them (USER_CFG_PERSONAL_STATUS_MSG), which
// the client sends again once loaded.
using System.Collections.Generic;
using com.selmeren.client.data;
using com.selmeren.client.nio.cmd;

namespace GameServer
{
	public partial class Session
	{
		/// The account's values: keyed by game id (0 for the common ones), then by key.
		private static readonly Dictionary<int, Dictionary<int, Dictionary<string, string>>> userValues = new Dictionary<int, Dictionary<int, Dictionary<string, string>>>();

		private void SetUserValue(CSetUserValue m)
		{
			if (Account == null)
				return;
			lock (userValues)
			{
				if (!userValues.TryGetValue(Account.Id, out var games))
					userValues[Account.Id] = games = new Dictionary<int, Dictionary<string, string>>();
				int game = m.common ? 0 : GameId;
				if (!games.TryGetValue(game, out var values))
					games[game] = values = new Dictionary<string, string>();
				values[m.key] = m.value;
			}
		}

		private void SendUserValues()
		{
			var send = new List<SParam>();
			lock (userValues)
				if (userValues.TryGetValue(Account.Id, out var games))
					foreach (int game in new[] { 0, GameId })
						if (games.TryGetValue(game, out var values))
							foreach (KeyValuePair<string, string> kv in values)
								send.Add(new SParam(kv.Key, kv.Value));
			if (Account.StatusMsg != null)
				send.Add(new SParam(DefaultKeySet.USER_CFG_PERSONAL_STATUS_MSG, Account.StatusMsg));
			foreach (SParam p in send)
				Send(p);
		}
	}
}
