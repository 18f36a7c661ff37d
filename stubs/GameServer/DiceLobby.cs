// Part of the game's server stand-in (no counterpart in the game): the dice game's tables in the
// room (game 33). Quick play (C_ENQUEUE) waits a few seconds for other players who asked for the
// same mode, bet and size, who then play each other, before robots fill the table; C_UNQUEUE takes
// the player out of the diceQueue. A player may create a table (C_CREATE_GAME, its settings with
// C_GAME_SETTINGS) that the room's players see and join (C_JOIN) until its creator starts it
// (C_START_GAME, robots taking the seats still free). Anyone may watch a table in play
// (C_SNOOP until C_DESNOOP). The creator may challenge a player of the room to the table
// (C_JOIN_OFFER, S_JOIN_OFFER), kick a seated player out (C_KICK_OUT) and, where the table needs
// the creator's approval, accept or decline who asks to join (S_JOIN_MAKE_APPROVAL). A player whose link drops keeps the seat for a while; the others
// are told, and the next login restores the game (S_RESTORE_GAME).
using System;
using System.Collections.Generic;
using System.Threading;
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;
using games.renranex.common;
using games.renranex.common.cmd;

namespace GameServer
{
	public partial class DiceTable
	{
		/// How long a dropped player's seat is kept for a new login.
		private const int KeepSeconds = 60;
		private static readonly List<DiceTable> tables = new List<DiceTable>();
		public readonly int Size;
		/// A quick play's table (it starts when its players are ready).
		public bool Queue;
		private readonly List<Session> watchers = new List<Session>();
		/// The creator approves each join (the join options of C_GAME_SETTINGS); the players
		/// who asked wait.
		private bool approval;
		private readonly List<Session> asking = new List<Session>();

		/// The open tables of the room.
		public static List<DiceTable> Tables
		{
			get { lock (tables) return new List<DiceTable>(tables); }
		}

		private Seat SeatOf(Session session)
		{
			return seats.Find(s => s.Session == session);
		}

		public void Sit(Session session)
		{
			seats.Add(new Seat { Uid = session.Account.Id, Name = session.Account.Name, Card = new YACard(1, mode), Session = session, Account = session.Account });
			session.SeatAt(this);
		}

		/// To the table's players and watchers, but the one given.
		private void Send(Msg m, Session except = null)
		{
			foreach (Seat s in seats)
				if (s.Session != null && s.Session != except)
					s.Session.Send(m);
			lock (watchers)
				foreach (Session w in watchers)
					if (w != except)
						w.Send(m);
		}

		private string SeatText(int pos)
		{
			return pos + ":" + seats[pos].Uid + ":" + Protocol.JOIN_STATUS_READY;
		}

		/// The table goes to the room's list; a quick play's players take their seats
		/// (S_JOIN_SUCCESSFUL).
		public void Open()
		{
			lock (tables)
				tables.Add(this);
			foreach (Session s in Session.DiceRoom())
				Announce(s);
			foreach (Seat s in seats)
				if (s.Session != null)
				{
					Session.ToRoom(new SUpdatePlayerGame(s.Uid, GameId), s.Session);
					if (Queue)
						s.Session.Send(new Message(Protocol.S_JOIN_SUCCESSFUL, GameId, Size));
				}
		}

		private void Closed()
		{
			lock (tables)
				tables.Remove(this);
			lock (watchers)
			{
				foreach (Session w in watchers)
				{
					w.Send(new Msg((short) Protocol.S_RESET_STATE_TO_FREE));
					w.Watching = null;
				}
				watchers.Clear();
			}
		}

		/// C_GAME_SETTINGS from the creator: the mode and bet of the table, and the creator's bet
		/// is taken.
		public void Settings(Session session, int mode, int bet, string joinOptions)
		{
			lock (sync)
			{
				if (started || seats[0].Session != session)
					return;
				this.mode = mode;
				this.bet = bet;
				approval = joinOptions.Length > 1 && joinOptions[1] == '1';
				foreach (Seat s in seats)
					s.Card = new YACard(1, mode);
				Session.ToRoom(new SUpdateGame(GameId, SAddGame.MODE, mode));
				Session.ToRoom(new SUpdateGame(GameId, SAddGame.JOIN, bet));
				Pay(session);
			}
		}

		/// C_JOIN: a free seat of a table not yet started; where the creator approves joins, the
		/// player waits (S_JOIN_NEED_APPROVAL) and the creator is asked (S_JOIN_MAKE_APPROVAL).
		/// False when the join failed.
		public bool Join(Session session, bool approved = false)
		{
			lock (sync)
			{
				if (started || over || seats.Count >= Size || SeatOf(session) != null)
				{
					session.Send(new Msg.Int((short) Protocol.S_JOIN_FAILED, started ? Protocol.JOIN_GAME_STARTED : 0));
					return false;
				}
				if (approval && !approved)
				{
					asking.Add(session);
					session.Send(new Msg((short) Protocol.S_JOIN_NEED_APPROVAL));
					seats[0].Session.Send(new SJoinMakeApproval(session.Account.Id, seats.Count));
					return true;
				}
				Sit(session);
				Session.ToRoom(new SUpdateGame(GameId, 5, SeatText(seats.Count - 1)));
				Session.ToRoom(new SUpdatePlayerGame(session.Account.Id, GameId), session);
				session.Send(new Message(Protocol.S_JOIN_SUCCESSFUL, GameId, Size));
				return true;
			}
		}

		/// The creator's answer to a player who asked to join (C_JOIN_ACCEPT; C_JOIN_DECLINE, or
		/// C_JOIN_NOT_AVAILABLE when the seat is taken: the join fails), or the player withdraws
		/// (C_JOIN_WITHDRAW: the creator is told, S_JOIN_WITHDRAWN).
		public void Answer(Session session, int uid, int answer)
		{
			Session player;
			lock (sync)
			{
				player = asking.Find(s => s.Account.Id == uid);
				if (player == null || (answer == Protocol.C_JOIN_WITHDRAW ? player != session : seats[0].Session != session))
					return;
				asking.Remove(player);
			}
			if (answer == Protocol.C_JOIN_ACCEPT)
				Join(player, true);
			else if (answer == Protocol.C_JOIN_WITHDRAW)
				seats[0].Session.Send(new Msg.Int((short) Protocol.S_JOIN_WITHDRAWN, uid));
			else
				player.Send(new Msg.Int((short) Protocol.S_JOIN_FAILED, answer == Protocol.C_JOIN_DECLINE ? Protocol.JOIN_REFUSED : Protocol.JOIN_POS_IS_NOT_AVAILABLE));
		}

		/// C_KICK_OUT from the creator before the start: the player is told (S_KICKED_OUT) and the
		/// seat is freed.
		public void Kick(Session session, int uid)
		{
			lock (sync)
			{
				Seat seat = seats.Find(s => s.Uid == uid && s.Session != null);
				if (started || seats[0].Session != session || seat == null || seat == seats[0])
					return;
				seat.Session.Send(new Msg((short) Protocol.S_KICKED_OUT));
				Unseat(seat, true, Protocol.GAME_FINISH_REASON_YOU_KICKED);
			}
		}

		/// A player who joined a created table leaves it before the start: the bet is given back,
		/// the seats after move up and the room is told.
		private void Unseat(Seat seat, bool setFree, int reason = Protocol.GAME_FINISH_REASON_YOU_LEFT_GAME)
		{
			int from = seats.IndexOf(seat);
			seats.Remove(seat);
			Session session = seat.Session;
			if (seat.Paid)
				seat.Account.Balance += bet;
			session.Send(new Msg.Int((short) Protocol.S_GAME_FINISHED, reason));
			if (setFree)
				session.Send(new Msg((short) Protocol.S_RESET_STATE_TO_FREE));
			session.DiceOver(this);
			Session.ToRoom(new SUpdatePlayerGame(seat.Uid, -1));
			for (int i = from; i <= seats.Count; i++)
				Session.ToRoom(new SUpdateGame(GameId, 5, i < seats.Count ? SeatText(i) : i + ":-1:0"));
		}

		/// C_START_GAME from the creator: when its players are ready, robots take the free seats
		/// and the game starts.
		public void StartGame(Session session)
		{
			lock (sync)
			{
				if (started || seats[0].Session != session)
					return;
				if (!seats.TrueForAll(s => s.Session == null || s.Ready))
				{
					session.Send(new Msg.Int((short) Protocol.S_START_GAME_FAILED, 0));
					return;
				}
				int from = seats.Count;
				FillRobots();
				for (int i = from; i < seats.Count; i++)
				{
					Account r = Accounts.Find(seats[i].Name);
					Session.ToRoom(Session.Player(r, Protocol.STATUS_PLAYING, GameId));
					Session.ToRoom(new SUpdatePlayerGame(r.Id, GameId));
					Session.ToRoom(new SUpdateGame(GameId, 5, SeatText(i)));
				}
				Start();
			}
		}

		/// A robot plays the seat of a player who left or did not come back.
		private void PlayForLeaver(Seat seat)
		{
			seat.Robot = true;
			seat.Session = null;
			if (Current == seat && !over)
			{
				// The robot starts the turn afresh.
				rollsLeft = YACard.MAX_DROP_COUNT;
				var t = new Thread(RobotTurn);
				t.IsBackground = true;
				t.Start(seat);
			}
		}

		/// The seats as a watcher or a returning player sees them.
		private YAPlayerSnoopItem[] SnoopItems()
		{
			var items = new YAPlayerSnoopItem[seats.Count];
			for (int i = 0; i < seats.Count; i++)
			{
				YACard c = seats[i].Card;
				var item = new YAPlayerSnoopItem { id = seats[i].Uid, name = seats[i].Name, left = false, perkMask = 0,
					card = new int[c.getColCount()][], bonusCount = new int[c.getColCount()] };
				for (int col = 0; col < c.getColCount(); col++)
				{
					item.card[col] = new int[YACard.ROW_COUNT];
					for (int row = 0; row < YACard.ROW_COUNT; row++)
						item.card[col][row] = c.getValue(col, row);
					item.bonusCount[col] = c.getYathzeBonusCount(col);
				}
				items[i] = item;
			}
			return items;
		}

		private byte[] DiceBytes()
		{
			byte[] b = new byte[Dice];
			for (int i = 0; i < Dice; i++)
				b[i] = (byte) dice[i];
			return b;
		}

		/// C_SNOOP: the table as it stands (S_SNOOP_OK), then its moves until C_DESNOOP.
		public bool Watch(Session session)
		{
			lock (sync)
			{
				if (!started || over)
					return false;
				var m = new SYASnoopMsg
				{
					gameId = GameId, currentPlayerId = Current.Uid, mode = (byte) mode, gsid = GameId,
					moveTime = MoveSeconds * 1000, jackpot = Jackpot.Value, pot = (long) bet * seats.Count,
					diceValues = DiceBytes(), diceHolded = (bool[]) held.Clone(),
					rollCount = (byte) (YACard.MAX_DROP_COUNT - rollsLeft), players = SnoopItems(),
					winnings = new long[seats.Count], currentTime = -1, reserveTime = 0,
					cups = new int[seats.Count], dice = new int[seats.Count],
				};
				session.Send(m);
				lock (watchers)
					watchers.Add(session);
				session.Watching = this;
				return true;
			}
		}

		public void Unwatch(Session session)
		{
			lock (watchers)
				watchers.Remove(session);
		}

		/// The player's link dropped: the seat is kept for a while and the others are told
		/// (S_CONNECTION_PROBLEM, S_CONNECTION_PROBLEM_NOTIFY); after that a robot plays it
		/// (S_LINKDEAD_NOTIFY). False when the table is not in play (the player leaves it).
		public bool Drop(Session session)
		{
			lock (sync)
			{
				Seat seat = SeatOf(session);
				if (seat == null || !started || over)
					return false;
				seat.Session = null;
				var problem = new SConnectionProblem
				{
					name = seats.ConvertAll(s => s.Name).ToArray(),
					status = seats.ConvertAll(s => (byte) (s == seat ? 3 : 1)).ToArray(),
					reservedTime = seats.ConvertAll(s => (short) (s == seat ? KeepSeconds : 0)).ToArray(),
					votes = new byte[seats.Count],
					maxVotes = 0,
				};
				Send(problem);
				Send(new Msg.Str((short) Protocol.S_CONNECTION_PROBLEM_NOTIFY, seat.Name));
				Program.Log("dice " + GameId + ": " + seat.Name + "'s seat kept for " + KeepSeconds + " s");
				var keep = new Thread(delegate ()
				{
					Thread.Sleep(KeepSeconds * 1000);
					lock (sync)
					{
						if (over || seat.Session != null || seat.Robot)
							return;
						Send(new Msg.Str((short) Protocol.S_LINKDEAD_NOTIFY, seat.Name));
						Send(new Msg((short) Protocol.S_RESUME_GAME));
						if (!seats.Exists(s => s.Session != null))
						{
							over = true;
							Close();
						}
						else
							PlayForLeaver(seat);
					}
				});
				keep.IsBackground = true;
				keep.Start();
				return true;
			}
		}

		/// A new login of a player whose seat is kept: the game is restored (S_RESTORE_GAME) and
		/// the others are told (S_RESUME_GAME, S_RECONNECTED_NOTIFY).
		public bool Restore(Session session)
		{
			lock (sync)
			{
				Seat seat = seats.Find(s => !s.Robot && s.Session == null && s.Account.Id == session.Account.Id);
				if (seat == null || over)
					return false;
				seat.Session = session;
				session.SeatAt(this);
				var m = new SYARestoreMsg(GameId, Current.Uid)
				{
					currentPlayerId = Current.Uid, mode = (byte) mode, gsid = GameId, moveTime = MoveSeconds * 1000, jackpot = Jackpot.Value,
					pot = (long) bet * seats.Count, diceValues = DiceBytes(), diceHolded = (bool[]) held.Clone(),
					rollCount = (byte) (YACard.MAX_DROP_COUNT - rollsLeft), players = SnoopItems(),
					winnings = new long[seats.Count], cups = new int[seats.Count], dice = new int[seats.Count], currentTime = -1,
				};
				session.Send(m);
				Session.ToRoom(new SUpdatePlayerGame(seat.Uid, GameId), session);
				Send(new Msg((short) Protocol.S_RESUME_GAME), session);
				Send(new Msg.Str((short) Protocol.S_RECONNECTED_NOTIFY, seat.Name), session);
				Program.Log("dice " + GameId + ": " + seat.Name + " is back");
				return true;
			}
		}
	}

	public partial class Session
	{
		/// The seconds that quick play waits for other players before robots fill the table.
		private const int DiceQueueSeconds = 5;

		private class DiceWaiting
		{
			public Session Session;
			public int Mode, Bet, Players;
		}

		private static readonly List<DiceWaiting> diceQueue = new List<DiceWaiting>();
		public DiceTable Watching;

		/// The loaded sessions of the dice game's room.
		public static List<Session> DiceRoom()
		{
			lock (loadedSessions)
				return loadedSessions.FindAll(s => s.GameId == Protocol.GAME_ID_YATHZEE && s.Account != null);
		}

		public static void ToRoom(Msg m, Session except = null)
		{
			foreach (Session s in DiceRoom())
				if (s != except)
					s.Send(m);
		}

		public void SeatAt(DiceTable t)
		{
			table = t;
		}

		/// C_ENQUEUE: with the players that wait for the same table a table opens once they fill
		/// it; else after a few seconds, robots taking the seats still free.
		private void Enqueue(int mode, int bet, int players)
		{
			var me = new DiceWaiting { Session = this, Mode = mode, Bet = bet, Players = Math.Max(2, Math.Min(players, 4)) };
			lock (diceQueue)
			{
				diceQueue.Add(me);
				if (diceQueue.FindAll(w => Same(w, me)).Count >= me.Players)
				{
					SeatQueue(me);
					return;
				}
			}
			var wait = new Thread(delegate ()
			{
				Thread.Sleep(DiceQueueSeconds * 1000);
				lock (diceQueue)
					if (diceQueue.Contains(me))
						SeatQueue(me);
			});
			wait.IsBackground = true;
			wait.Start();
		}

		private static bool Same(DiceWaiting a, DiceWaiting b)
		{
			return a.Mode == b.Mode && a.Bet == b.Bet && a.Players == b.Players;
		}

		/// The waiting players of the table (the first ones, up to its size) take their seats.
		private static void SeatQueue(DiceWaiting me)
		{
			List<DiceWaiting> group = diceQueue.FindAll(w => Same(w, me));
			if (group.Count > me.Players)
				group.RemoveRange(me.Players, group.Count - me.Players);
			diceQueue.RemoveAll(group.Contains);
			var t = new DiceTable(group[0].Session, me.Mode, me.Bet, me.Players) { Queue = true };
			for (int i = 1; i < group.Count; i++)
				t.Sit(group[i].Session);
			t.FillRobots();
			t.Open();
		}

		private void UnqueueDice()
		{
			lock (diceQueue)
				diceQueue.RemoveAll(w => w.Session == this);
		}

		private bool HandleDiceLobby(Msg m)
		{
			switch (m.getId())
			{
				case Protocol.C_CREATE_GAME:
				{
					// The last settings of the creator, if any (mode, bet, ...).
					var c = m as Message;
					LeaveDice();
					var t = new DiceTable(this, c != null && c.length() > 1 ? c.getIntAt(0) : 0, c != null && c.length() > 1 ? c.getIntAt(1) : 0, 2);
					t.Open();
					Send(new Message(Protocol.S_GAME_CREATED, t.GameId));
					return true;
				}
				case Protocol.C_GAME_SETTINGS:
				{
					var c = (Message) m;
					if (table != null)
						table.Settings(this, c.getIntAt(0), c.getIntAt(1), c.length() > 4 ? c.getStringAt(4) : "");
					return true;
				}
				case Protocol.C_JOIN:
				{
					DiceTable t = DiceTable.Tables.Find(x => x.GameId == ((CJoin) m).gameId);
					if (t == null)
						Send(new Msg.Int((short) Protocol.S_JOIN_FAILED, 0));
					else if (table != t)
					{
						LeaveDice();
						t.Join(this);
					}
					return true;
				}
				case Protocol.C_JOIN_OFFER:
				{
					// The creator challenges a player of the room who is at no table.
					Session to = DiceRoom().Find(s => s.Account.Id == ((Msg.Int) m).Value);
					if (table == null || to == null || to.table != null)
						Send(new Msg((short) Protocol.S_INVITE_FAILED));
					else
						to.Send(new SJoinOffer(Account.Id, table.GameId));
					return true;
				}
				case Protocol.C_WITHDRAW_JOIN_OFFER:
				{
					Session to = DiceRoom().Find(s => s.Account.Id == ((Msg.Int) m).Value);
					if (to != null)
						to.Send(new Msg.Int((short) Protocol.S_JOIN_OFFER_WITHDRAWN, Account.Id));
					return true;
				}
				case Protocol.C_ACCEPT_JOIN_OFFER:
				{
					// The challenged player's answer: accepted, the player takes a seat.
					var c = (CAcceptJoinOffer) m;
					Session from = DiceRoom().Find(s => s.Account.Id == c.uid);
					DiceTable t = DiceTable.Tables.Find(x => x.GameId == c.gameId);
					if (from == null || t == null)
						return true;
					if (!c.accept)
						from.Send(new Msg.Str((short) Protocol.S_JOIN_OFFER_DECLINED, Account.Name));
					else
					{
						LeaveDice();
						from.Send(t.Join(this, true) ? new Msg((short) Protocol.S_JOIN_OFFER_ACCEPTED) : new Msg((short) Protocol.S_INVITE_FAILED));
					}
					return true;
				}
				case Protocol.C_KICK_OUT:
					if (table != null)
						table.Kick(this, ((Msg.Int) m).Value);
					return true;
				case Protocol.C_JOIN_ACCEPT:
					if (table != null)
						table.Answer(this, ((CJoinAccept) m).uid, m.getId());
					return true;
				case Protocol.C_JOIN_DECLINE:
				case Protocol.C_JOIN_NOT_AVAILABLE:
					if (table != null)
						table.Answer(this, ((Msg.Int) m).Value, m.getId());
					return true;
				case Protocol.C_JOIN_WITHDRAW:
					foreach (DiceTable t in DiceTable.Tables)
						t.Answer(this, Account.Id, m.getId());
					return true;
				case Protocol.C_START_GAME:
					if (table != null)
						table.StartGame(this);
					return true;
				case Protocol.C_SNOOP:
				{
					DiceTable t = DiceTable.Tables.Find(x => x.GameId == ((Msg.Int) m).Value);
					if (t == null || table != null || !t.Watch(this))
						Send(new Msg.Int((short) Protocol.S_SNOOP_FAILED, 0));
					return true;
				}
				case Protocol.C_DESNOOP:
					Unwatch();
					Send(new Msg((short) Protocol.S_RESET_STATE_TO_FREE));
					return true;
				default:
					return false;
			}
		}

		private void Unwatch()
		{
			if (Watching != null)
				Watching.Unwatch(this);
			Watching = null;
		}

		/// The link dropped: out of the diceQueue and off a watched table; a seat in play is kept.
		private void DropDice()
		{
			UnqueueDice();
			Unwatch();
			if (table != null && table.Drop(this))
				table = null;
		}

		/// After the loading: the room's tables, and the game of a kept seat.
		private void EnterDice()
		{
			if (GameId != Protocol.GAME_ID_YATHZEE)
				return;
			List<DiceTable> open = DiceTable.Tables;
			foreach (DiceTable t in open)
				t.Announce(this);
			foreach (DiceTable t in open)
				if (t.Restore(this))
					break;
		}
	}
}
