// Part of the game's server stand-in (no counterpart in the game): the account requests of the
// sign-in screens. A lost password is asked for by name or e-mail (the answer says whether such a
// player exists; no mail is sent), and a guest registers with an e-mail and a password, which
// turns the guest's account into a full one that logs in with them. An account that plays on another
// device is refused (name in use) until the client forces the login: the other device is told to
// quit, its link closed and its chat nick freed (the chat server's KILL).
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;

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

		/// Whether another session plays the account; the login is then refused as the name in use
		/// in that session's game (the client offers to force it).
		private bool InUse(Account a)
		{
			Session other = Online(a.Id);
			if (other == null || other == this)
				return false;
			Send(Versioned(new SLoginFailed(Protocol.LOGIN_FAILED_NAME_IN_USE) { gameId = other.GameId, port = other.LocalPort }, 1));
			return true;
		}

		/// The forced login's first step: the account's other session is told to quit (S_PLZ_DIE),
		/// its link is closed and its chat nick freed.
		private void ForceLogout(CForceLogout m)
		{
			Account a = Accounts.Login(m.user, m.password);
			Session other = a != null ? Online(a.Id) : null;
			if (other == null || other == this)
				return;
			other.Send(new Msg((short) Protocol.S_PLZ_DIE));
			other.Wire.Close();
			KillChatNick(a.Name);
		}

		/// The chat server's operator (ngircd.conf's [Operator]) closes the chat link of the nick
		/// (KILL), so that the session that takes the account gets the nick; done once the chat
		/// server has closed the operator's own link (QUIT), or no chat server answers.
		private static void KillChatNick(string nick)
		{
			try
			{
				using var irc = new System.Net.Sockets.TcpClient("127.0.0.1", Program.IrcPort);
				irc.ReceiveTimeout = 10000;
				var stream = irc.GetStream();
				byte[] lines = System.Text.Encoding.UTF8.GetBytes("NICK gs" + System.Random.Shared.Next(1000000) + "\r\nUSER gs 0 * :game server\r\nOPER gameserver gameserver\r\nKILL " + nick + " :Logged in elsewhere\r\nQUIT\r\n");
				stream.Write(lines, 0, lines.Length);
				while (stream.Read(new byte[4096], 0, 4096) > 0)
				{
				}
			}
			catch (System.Exception e)
			{
				Program.Log("chat nick " + nick + " not freed: " + e.Message);
			}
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
