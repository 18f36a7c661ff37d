// Part of the game's server stand-in (no counterpart in the game): one connected client, from the
// first S_QUERY_LOGIN through the login and loading to the lobby, and its games.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;

namespace GameServer
{
	public partial class Session
	{
		private static int nextId = 1;
		public readonly int Id;
		public readonly Wire Wire;
		public Account Account;
		public int GameId;
		private bool loaded;
		private Timer pinger;

		public Session(TcpClient socket)
		{
			Id = Interlocked.Increment(ref nextId);
			Wire = new Wire(socket, "[" + Id + "]");
		}

		public void Run()
		{
			Program.Log("[" + Id + "] connected");
			try
			{
				Send(new Msg((short) Protocol.S_QUERY_LOGIN));
				pinger = new Timer(delegate { Send(new Msg.LongM((short) Protocol.S_PING, DateTime.Now.ToFileTime())); }, null, 15000, 15000);
				Msg m;
				while ((m = Wire.Read()) != null)
				{
					if (!Program.Quiet && m.getId() != Protocol.C_PING)
						Program.Log("[" + Id + "] < " + Wire.Describe(m));
					try
					{
						Handle(m);
					}
					catch (Exception e)
					{
						Program.Log("[" + Id + "] failed on " + m.getId() + ": " + e);
					}
				}
			}
			finally
			{
				if (pinger != null)
					pinger.Dispose();
				Left();
				Wire.Close();
				Program.Log("[" + Id + "] disconnected");
			}
		}

		public void Send(Msg m)
		{
			Wire.Send(m);
		}

		private void Handle(Msg m)
		{
			switch (m.getId())
			{
				case Protocol.C_QUERY_PARAMS:
				{
					var q = (CQueryParams) m;
					foreach (SParams chunk in Settings.Pack(Settings.For(q.platform, q.language)))
						Send(chunk);
					Send(new Msg((short) Protocol.S_END_PARAMS));
					break;
				}
				case Protocol.C_LOGIN:
					Login((CLogin) m);
					break;
				case Protocol.C_CREATE_GUEST:
				{
					var c = (CCreateGuest) m;
					Send(new SElritecCall((short) Protocol.C_CREATE_GUEST, "action=createGuest&name=" + Uri.EscapeDataString(c.userName ?? ""), false));
					break;
				}
				case Protocol.C_INGAME_LOGIN:
				{
					var c = (CIngameLogin) m;
					Send(new SElritecCall((short) Protocol.C_INGAME_LOGIN, "action=login&name=" + Uri.EscapeDataString(c.login ?? "") + "&password=" + Uri.EscapeDataString(c.password ?? ""), false));
					break;
				}
				case Protocol.C_FACEBOOK_LOGIN:
				{
					var c = (CFacebookLogin) m;
					Send(new SElritecCall((short) Protocol.C_FACEBOOK_LOGIN, "action=facebookLogin&id=" + Uri.EscapeDataString(c.facebookUserId ?? "") + "&token=" + Uri.EscapeDataString(c.accessToken ?? ""), false));
					break;
				}
				case Protocol.C_LOADED:
					Loaded();
					break;
				case Protocol.C_PING:
				case Protocol.C_PONG:
				case Protocol.C_CONTINUE_LOADING:
					break;
				case Protocol.C_REQ_BANK_BALANCE:
					SendBalance();
					break;
				case Protocol.C_LOGOUT:
					Left();
					Account = null;
					loaded = false;
					break;
				default:
					if (!HandleGame(m))
						Program.Log("[" + Id + "] not handled: " + m.getId());
					break;
			}
		}

		private void Login(CLogin m)
		{
			Account a = Accounts.Login(m.user, m.password);
			if (a == null)
			{
				Send(new SLoginFailed(Protocol.LOGIN_FAILED_ACCESS_DENIED));
				return;
			}
			Account = a;
			GameId = m.gameId;
			Send(new SLoginOK(a.Id, m.gameId, a.Name));
		}

		private void Loaded()
		{
			if (Account == null || loaded)
				return;
			loaded = true;
			SendBalance();
			SendLobby();
			Send(new Msg.Bool((short) Protocol.S_LOADED, false));
		}

		private void SendBalance()
		{
		}

		private void Left()
		{
			LeaveGame();
		}
	}
}
