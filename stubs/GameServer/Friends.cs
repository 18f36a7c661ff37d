// Part of the game's server stand-in (no counterpart in the game): the players' presence
// (C_IS_PLAYER_ONLINE, asked when a player writes to another in private) and the friends: each
// account's buddies and ignored players, kept in memory for the server's run. A request
// (C_ADD_BUDDY) asks the other player to accept (S_ADD_BUDDY with BUDDY_AUTHORIZATION_REQUIRED);
// the answer (C_ACK_ADD_BUDDY) makes both buddies or drops the request; C_REMOVE_BUDDY ends it
// for both, as the asking player's C_CANCEL_AUTHORIZATION_REQUEST ends a request not yet
// answered; C_IGNORE sets what of a player is ignored. The list (S_BUDDY_LIST) comes with the
// loading, each buddy with its statistics (S_STATISTICS, its coins; again to the buddies online
// when a balance changes), and buddies learn (S_UPDATE_BUDDY) when a player comes or goes. A
// won stage is shared with the buddies online (S_SHARE_THAT_I_WON), who may congratulate
// (C_GRATS, S_GRATS).
using System.Collections.Generic;
using System.IO;
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;

namespace GameServer
{
	public partial class Session
	{
		/// Per account: the other account's id and its buddy attributes as this account sees them.
		private static readonly Dictionary<int, Dictionary<int, int>> buddies = new Dictionary<int, Dictionary<int, int>>();
		/// Per account: the ignored account's id and what of it is ignored (Protocol.IGNORE_*).
		private static readonly Dictionary<int, Dictionary<int, int>> ignored = new Dictionary<int, Dictionary<int, int>>();

		private static Dictionary<int, int> Of(Dictionary<int, Dictionary<int, int>> lists, int uid)
		{
			Dictionary<int, int> l;
			if (!lists.TryGetValue(uid, out l))
				lists[uid] = l = new Dictionary<int, int>();
			return l;
		}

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

		/// The buddy's state as S_UPDATE_BUDDY carries it, written in its reader's order (version 8).
		private static Msg BuddyUpdate(Account b)
		{
			Session s = Online(b.Id);
			return Versioned(new RawMsg((short) Protocol.S_UPDATE_BUDDY, w =>
			{
				w.Write(b.Id);
				Msg.writeString(w, b.Name);
				w.Write((sbyte) (s != null ? 1 : 0));                // online
				w.Write((sbyte) 0);                                  // vip
				w.Write(Protocol.STATUS_FREE);
				w.Write(s != null ? s.GameId : -1);                  // serverID
				Msg.writeString(w, "");                              // room
				Msg.writeString(w, "");                              // specIcon
				Msg.writeString(w, "");                              // inetAddress
				w.Write(0L);                                         // onlineSince
				w.Write(b.Balance);                                  // rating
				w.Write((long) b.Experience);
				Msg.writeString(w, "");                              // altName
				w.Write(s == null ? -1 : s.GameId == Protocol.GAME_ID_YATHZEE ? Program.DicePort : Program.Port);
				Msg.writeString(w, "");                              // statusMsg
				Msg.writeString(w, "");                              // showcase
				Msg.writeBoolean(w, false);                          // employee
				Msg.writeBoolean(w, false);                          // admin
				w.Write(0);                                          // avatarVersion
			}), 8);
		}

		/// On loading: the buddies and the ignored players, each buddy with its statistics (the
		/// friend list's coins); the buddies online learn that the player came.
		private void SendBuddyList()
		{
			var list = Versioned(new SBuddyList(), 1);
			var told = new List<Session>();
			lock (buddies)
			{
				foreach (KeyValuePair<int, int> b in Of(buddies, Account.Id))
				{
					Account a = Accounts.Find(b.Key);
					list.addBuddy(a.Name, a.Id, b.Value);
					Session s = Online(a.Id);
					if (s != null && (b.Value & Protocol.BUDDY_ATTRIBUTE_VALUE_MASK) == Protocol.BUDDY_AUTHORIZATION_GRANTED)
						told.Add(s);
				}
				lock (ignored)
					foreach (KeyValuePair<int, int> i in Of(ignored, Account.Id))
						list.ignore(i.Key, Accounts.Find(i.Key).Name, i.Value);
			}
			Send(list);
			foreach (SBuddyList.Add b in list.addList)
			{
				Send(BuddyUpdate(Accounts.Find(b.uid)));
				SendStatistics(b.uid);
			}
			BuddiesLearn(told);
		}

		/// The buddies online learn the player's state (on coming and on going).
		private void BuddiesLearn(List<Session> sessions)
		{
			foreach (Session s in sessions)
				s.Send(BuddyUpdate(Account));
		}

		private List<Session> BuddiesOnline()
		{
			var r = new List<Session>();
			lock (buddies)
				foreach (KeyValuePair<int, int> b in Of(buddies, Account.Id))
				{
					Session s = Online(b.Key);
					if (s != null && s != this && (b.Value & Protocol.BUDDY_ATTRIBUTE_VALUE_MASK) == Protocol.BUDDY_AUTHORIZATION_GRANTED)
						r.Add(s);
				}
			return r;
		}

		/// C_ADD_BUDDY: the request goes to the other player, to accept or decline.
		private void AddBuddy(string name)
		{
			Account b = Accounts.Find(name);
			if (b == null || b.Id == Account.Id)
			{
				Send(new Msg.Str((short) Protocol.S_ADD_BUDDY_FAILED, name));
				return;
			}
			lock (buddies)
			{
				if (Of(buddies, Account.Id).ContainsKey(b.Id))
					return;
				int mine;
				lock (ignored)
					Of(ignored, b.Id).TryGetValue(Account.Id, out mine);
				if ((mine & Protocol.IGNORE_FRIENDS_REQUEST) != 0)
				{
					Send(new Msg.Str((short) Protocol.S_ADD_BUDDY_FAILED, name));
					return;
				}
				Of(buddies, Account.Id)[b.Id] = Protocol.BUDDY_AUTHORIZATION_REQUIRED | Protocol.BUDDY_AUTHORIZATION_FLAG_OUTGOING;
				Of(buddies, b.Id)[Account.Id] = Protocol.BUDDY_AUTHORIZATION_REQUIRED;
			}
			Send(new SAddBuddy(b.Name, b.Id, Protocol.BUDDY_AUTHORIZATION_REQUIRED | Protocol.BUDDY_AUTHORIZATION_FLAG_OUTGOING));
			Send(BuddyUpdate(b));
			Session other = Online(b.Id);
			if (other != null)
			{
				other.Send(new SAddBuddy(Account.Name, Account.Id, Protocol.BUDDY_AUTHORIZATION_REQUIRED));
				other.Send(BuddyUpdate(Account));
			}
		}

		/// C_ACK_ADD_BUDDY: the asked player accepts (both are buddies, the asking one is told, and
		/// each gets the other's statistics) or declines (the request is dropped for both).
		private void AckAddBuddy(AckAddBuddy m)
		{
			Account asker = Accounts.Find(m.bid);
			lock (buddies)
			{
				int attr;
				if (asker == null || !Of(buddies, Account.Id).TryGetValue(m.bid, out attr) || attr != Protocol.BUDDY_AUTHORIZATION_REQUIRED)
					return;
				if (!m.accept)
				{
					RemoveBuddy(m.bid);
					return;
				}
				Of(buddies, Account.Id)[asker.Id] = Protocol.BUDDY_AUTHORIZATION_GRANTED;
				Of(buddies, asker.Id)[Account.Id] = Protocol.BUDDY_AUTHORIZATION_GRANTED;
			}
			Send(new SAddBuddy(asker.Name, asker.Id, Protocol.BUDDY_AUTHORIZATION_GRANTED));
			Send(BuddyUpdate(asker));
			SendStatistics(asker.Id);
			Session other = Online(asker.Id);
			if (other != null)
			{
				other.Send(new SAddBuddy(Account.Name, Account.Id, Protocol.BUDDY_AUTHORIZATION_FLAG_NEW | Protocol.BUDDY_AUTHORIZATION_GRANTED));
				other.Send(BuddyUpdate(Account));
				other.SendStatistics(Account.Id);
			}
		}

		/// C_REMOVE_BUDDY (and a declined request): gone for both.
		private void RemoveBuddy(int uid)
		{
			lock (buddies)
			{
				Of(buddies, Account.Id).Remove(uid);
				Of(buddies, uid).Remove(Account.Id);
			}
			Send(new Msg.Int((short) Protocol.S_REMOVE_BUDDY, uid));
			Session other = Online(uid);
			if (other != null)
				other.Send(new Msg.Int((short) Protocol.S_REMOVE_BUDDY, Account.Id));
		}

		/// C_CANCEL_AUTHORIZATION_REQUEST: the asking player takes a request back, gone for both.
		private void CancelRequest(int uid)
		{
			int attr;
			lock (buddies)
				if (!Of(buddies, Account.Id).TryGetValue(uid, out attr) || attr != (Protocol.BUDDY_AUTHORIZATION_REQUIRED | Protocol.BUDDY_AUTHORIZATION_FLAG_OUTGOING))
					return;
			RemoveBuddy(uid);
		}

		/// C_IGNORE: a positive value adds what is ignored, a negative one takes it away.
		private void Ignore(CIgnore m)
		{
			Account b = m.uid > 0 ? Accounts.Find(m.uid) : Accounts.Find(m.name);
			if (b == null)
				return;
			int now;
			lock (ignored)
			{
				Dictionary<int, int> mine = Of(ignored, Account.Id);
				mine.TryGetValue(b.Id, out now);
				now = m.attributes > 0 ? now | m.attributes : now & ~-m.attributes;
				if (now == 0)
					mine.Remove(b.Id);
				else
					mine[b.Id] = now;
			}
			Send(new SIgnore(b.Id, b.Name, now, m.attributes, -1, -1));
		}

		/// The player's buddies online learn of the win; type is the win's code (30504: a bingo).
		public void ShareWin(int type)
		{
			foreach (Session s in BuddiesOnline())
				s.Send(new SShareThatIWon(Protocol.S_SHARE_THAT_I_WON, Account.Id, type));
		}

		/// C_GRATS: the congratulation goes to the player, when online.
		private void Grats(int uid)
		{
			Session s = Online(uid);
			if (s != null)
				s.Send(new SGrats(Account.Id, uid));
		}
	}
}
