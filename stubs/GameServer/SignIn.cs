// Part of the game's server stand-in (no counterpart in the game): the account requests of the
// sign-in screens. A lost password is asked for by name or e-mail (the answer says whether such a
// player exists; no mail is sent), and a guest registers with an e-mail and a password, which
// turns the guest's account into a full one that logs in with them.
using com.selmeren.client.nio.cmd;

namespace GameServer
{
	public partial class Session
	{
		private void RequestCredentials(CRequestCredentials m)
		{
			Account a = string.IsNullOrEmpty(m.email) ? Accounts.Find(m.userName) : Accounts.FindEmail(m.email);
			Send(new SRequestCredentialsResult(a != null && !a.Robot, false));
		}

		private void GuestRegister(CGuestRegister m)
		{
			Account owner = Accounts.FindEmail(m.email);
			if (Account == null || !Account.Guest || string.IsNullOrEmpty(m.password) || (owner != null && owner != Account))
			{
				// The client offers to try again, with its own text.
				Send(new SGuestRegisterResult(false, null, true, ""));
				return;
			}
			Account.Email = m.email;
			Account.Password = m.password;
			Account.Guest = false;
			Send(new SGuestRegisterResult(true, Account.Password, false, ""));
		}
	}

	public static partial class Accounts
	{
		public static Account FindEmail(string email)
		{
			lock (byName)
			{
				foreach (Account a in byName.Values)
					if (a.Email != null && string.Equals(a.Email, email, System.StringComparison.OrdinalIgnoreCase))
						return a;
				return null;
			}
		}
	}
}
