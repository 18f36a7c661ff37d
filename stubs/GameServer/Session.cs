// Part of the game's server stand-in (no counterpart in the game): one connected client, from the
// first S_QUERY_LOGIN through the login and loading to the lobby, and its games.
using System;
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
		/// The port the client came in on: the room it is in.
		public readonly int LocalPort;
		private bool loaded;
		private Timer pinger;
		private string facebookId;
		private string facebookToken;

		public Session(TcpClient socket, int gameId)
		{
			GameId = gameId;
			LocalPort = ((System.Net.IPEndPoint) socket.Client.LocalEndPoint).Port;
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
					if (!Program.Quiet && m.getId() != Protocol.C_PING && m.getId() != Protocol.C_PONG)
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
				DropOut();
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
					foreach (SParams chunk in Settings.Pack(Settings.For(GameId, RoomName)))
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
					Account a = Accounts.Login(c.login, c.password);
					Send(new SIngameLoginResult(a != null, a != null ? a.Password : null, a != null ? null : "Wrong name or password"));
					if (a != null)
						LoggedIn(a);
					break;
				}
				case Protocol.C_FACEBOOK_LOGIN:
				{
					var c = (CFacebookLogin) m;
					if (string.IsNullOrEmpty(c.facebookUserId) || string.IsNullOrEmpty(c.accessToken))
					{
						Send(new SSSOLoginResult(false, null, null, true));
						break;
					}
					facebookId = c.facebookUserId;
					facebookToken = c.accessToken;
					Account a = Accounts.FindFacebook(c.facebookUserId);
					if (a == null)
					{
						// Not yet registered: the client checks a name and registers it.
						var r = new SSSOLoginResult(false, null, null, false);
						r.avatarUrl = "http://" + Program.Host + ":" + Program.HttpPort + "/avatars/128x128/fb" + c.facebookUserId + ".png";
						Send(r);
						break;
					}
					Send(new SSSOLoginResult(true, a.Name, a.Password, false));
					LoggedIn(a);
					break;
				}
				case Protocol.C_FACEBOOK_REGISTER:
				{
					var c = (CFacebookRegister) m;
					if (facebookId == null || c.accessToken != facebookToken || !Accounts.NameFree(c.newPlayerName))
					{
						Send(new SSSORegisterResult(false, null, facebookId == null));
						break;
					}
					Account a = Accounts.RegisterFacebook(facebookId, c.newPlayerName);
					Send(new SSSORegisterResult(true, a.Password, false));
					LoggedIn(a);
					break;
				}
				case Protocol.C_CHANGE_NAME:
					Send(new SElritecCall((short) Protocol.C_CHANGE_NAME, "action=changeUsername&uid=" + Account.Id + "&name=" + Uri.EscapeDataString(((Msg.Str) m).value), false));
					break;
				case Protocol.C_FORCE_LOGOUT:
					ForceLogout((CForceLogout) m);
					break;
				case Protocol.C_LOADED:
					Loaded();
					break;
				case Protocol.C_REQUEST_CREDENTIALS:
					RequestCredentials((CRequestCredentials) m);
					break;
				case Protocol.C_GUEST_REGISTER:
					GuestRegister((CGuestRegister) m);
					break;
				case Protocol.C_PING:
				case Protocol.C_PONG:
				case Protocol.C_CONTINUE_LOADING:
				case Protocol.C_MOBILE_PAYMENT_DEBUG_DATA:
					break;
				case Protocol.C_REQ_BANK_BALANCE:
					SendBalance();
					SendSavings();
					break;
				case Protocol.C_SET_PLAY_BALANCE:
					SetPlayBalance(((Msg.LongM) m).Value);
					break;
				case Protocol.C_CLAIM_GIFT:
					ClaimGift();
					break;
				case Protocol.C_IS_PLAYER_ONLINE:
					IsPlayerOnline(((Msg.Str) m).value);
					break;
				case Protocol.C_ADD_BUDDY:
					AddBuddy(((Msg.Str) m).value);
					break;
				case Protocol.C_ACK_ADD_BUDDY:
					AckAddBuddy((AckAddBuddy) m);
					break;
				case Protocol.C_REMOVE_BUDDY:
					RemoveBuddy(((Msg.Int) m).Value);
					break;
				case Protocol.C_IGNORE:
					Ignore((CIgnore) m);
					break;
				case Protocol.C_GRATS:
					Grats(((Msg.Int) m).Value);
					break;
				case Protocol.C_FB_GIFT_REQUEST:
					FBGiftRequest((FBGiftRequestIn) m);
					break;
				case Protocol.C_FB_ACCEPT_GIFT_REQUEST:
					FBAcceptGiftRequest((FBAcceptGiftRequestIn) m);
					break;
				case Protocol.C_LOGOUT:
					Left();
					Account = null;
					loaded = false;
					break;
				default:
					if (!HandleGame(m) && !HandleChat(m))
						Program.Log("[" + Id + "] not handled: " + m.getId());
					break;
			}
		}

		/// After a login (C_LOGIN, by name in game, or by Facebook) during loading: the bank is
		/// asked for the balance, then the login is confirmed.
		private void LoggedIn(Account a)
		{
			if (InUse(a))
				return;
			Account = a;
			Send(new SWaitingForBankAnswer(a.Id, GameId, a.Name));
			Send(new SLoginOK(a.Id, GameId, a.Name));
			SendUserValues();
		}

		/// The savings wallet (S_SAVINGS_BALANCE).
		private void SendSavings()
		{
			if (Account != null)
				Send(new Msg.LongM((short) Protocol.S_SAVINGS_BALANCE, Account.Savings));
		}

		/// C_SET_PLAY_BALANCE: the wallet's new play balance; the rest of the total is saved.
		private void SetPlayBalance(long play)
		{
			if (Account == null || play < 0 || play > Account.Balance + Account.Savings)
				return;
			Account.Savings += Account.Balance - play;
			Account.Balance = play;
			SendBalance();
			SendSavings();
		}

		private void Login(CLogin m)
		{
			Account a = Accounts.Login(m.user, m.password);
			if (a == null)
			{
				Send(new SLoginFailed(Protocol.LOGIN_FAILED_ACCESS_DENIED));
				return;
			}
			if (m.gameId > 0)
				GameId = m.gameId;
			LoggedIn(a);
		}

		private void Loaded()
		{
			if (Account == null || loaded)
				return;
			loaded = true;
			lock (inRoom)
				inRoom[LocalPort] = (inRoom.TryGetValue(LocalPort, out int n) ? n : 0) + 1;
			// During loading the client takes the room list and the players; the lobby's data
			// goes to the free state that S_LOADED starts.
			SendRoomList();
			SendMe();
			EnterRoom();
			SendItems();
			Send(new Msg.Bool((short) Protocol.S_LOADED, false));
			SendLobby();
			Rejoin();
			SendBuddyList();
			SendFBGiftHistory();
			GiftsOnLoad();
			EnterDice();
		}

		private void Left()
		{
			DropDice();
			LeaveGame();
			if (loaded)
			{
				LeaveRoom();
				lock (inRoom)
					inRoom[LocalPort]--;
				BuddiesLearn(BuddiesOnline());
			}
		}
	}
}
