// Part of the game's server stand-in (no counterpart in the game): the dice game's table (game 33).
// Its players (seated as DiceLobby.cs says) sit with robot players (announced to the clients as
// players of the room); the join is paid, and when the players are ready the game starts:
// each in turn rolls the dice (the server rolls them) up to three times, holding some (the holds
// are echoed), then writes a move on the card, scored by the program's own YACard; when every card
// is full the round's result is sent, the pot going to the highest score (the jackpot, Jackpot.cs,
// to a score that reaches its points), and a few seconds later (or when the last player leaves)
// the game is over and the table leaves the room.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;
using games.renranex.common;
using games.renranex.common.cmd;

namespace GameServer
{
	/// A message whose body the server writes itself, where the program's reader expects a layout
	/// that the reflective writer does not give (the ASCII strings of S_ADD_GAME).
	public class RawMsg : Msg
	{
		private readonly Action<BinaryWriter> body;

		public RawMsg(short id, Action<BinaryWriter> body) : base(id)
		{
			this.body = body;
		}

		protected override void writeImpl(BinaryWriter Out)
		{
			body(Out);
		}
	}

	public partial class DiceTable
	{
		private const int Dice = YAProtocol.DICE_COUNT;
		/// A player's move time (the game's clock); the others are told when it runs out.
		public static int MoveSeconds = 60;
		private static int nextGameId = 100;
		private static readonly Random random = new Random();

		private class Seat
		{
			public int Uid;
			public string Name;
			public bool Robot;
			public YACard Card;
			public Session Session;
			public Account Account;
			public bool Paid;
			public bool Ready;
		}

		private readonly object sync = new object();
		private readonly List<Seat> seats = new List<Seat>();
		public readonly int GameId;
		private int mode;
		private int bet;
		private int turn;
		private int rollsLeft;
		private int[] dice = new int[Dice];
		private readonly bool[] held = new bool[Dice];
		private bool started;
		private volatile bool over;
		private bool closed;
		/// The turns so far (the move clock belongs to one), and the player whose move time ran out.
		private int moves;
		private Seat timedOut;
		/// How long the round's result is shown at the table before the game is over (the
		/// result's nextRoundDelay).
		private const int ResultSeconds = 5;

		public DiceTable(Session session, int mode, int bet, int players)
		{
			this.mode = mode;
			this.bet = bet;
			Size = Math.Max(2, Math.Min(players, 4));
			GameId = Interlocked.Increment(ref nextGameId);
			Sit(session);
		}

		/// The seats left free are taken by robot players.
		public void FillRobots()
		{
			var names = new List<string>(Tournaments.Robots);
			names.RemoveAll(n => { Account a = Accounts.Find(n); return a != null && !a.Robot; });
			for (int i = seats.Count; i < Size; i++)
			{
				string name = names.Count > 0 ? names[random.Next(names.Count)] : "Robot" + i;
				names.Remove(name);
				Account robot = Accounts.Robot(name);
				seats.Add(new Seat { Uid = robot.Id, Name = robot.Name, Robot = true, Card = new YACard(1, mode) });
			}
		}

		/// The table, to one player of the room: the robots seated at it as players of the room
		/// (SAddPlayer, as the client knows the players of a game by their uid and name; a robot
		/// the client knows already gets its new game and status), then S_ADD_GAME.
		public void Announce(Session session)
		{
			foreach (Seat s in seats)
				if (s.Robot)
				{
					Account r = Accounts.Find(s.Name);
					session.Send(Session.Player(r, Protocol.STATUS_PLAYING, GameId));
					session.Send(new SUpdatePlayerGame(r.Id, GameId));
					session.Send(new SUpdatePlayerStatus(r.Id, Protocol.STATUS_PLAYING, 0));
				}
			string[] players = new string[seats.Count];
			for (int i = 0; i < seats.Count; i++)
				players[i] = i + ":" + seats[i].Uid + ":" + Protocol.JOIN_STATUS_READY;
			string creator = seats[0].Name;
			long settings = SAddGame.VISIBLE | (Queue ? SAddGame.QUEUE_MODE : 0);
			session.Send(new RawMsg((short) Protocol.S_ADD_GAME, w =>
			{
				w.Write(GameId);
				w.Write(Size);
				w.Write(started ? Protocol.GAME_STARTED : Protocol.GAME_NOT_STARTED);
				w.Write(mode);
				Msg.writeString(w, creator);
				w.Write((long) GameId);
				w.Write(settings);
				w.Write(players.Length);
				foreach (string p in players)
					Msg.writeStringASCII(w, p);
				w.Write(mode);
				w.Write(bet);
				w.Write(0); // turn by turn
			}));
		}

		/// C_PAY_TRANSACTION: the bet is taken (or the join refused for want of money).
		public void Pay(Session session)
		{
			Account a = session.Account;
			Seat seat = SeatOf(session);
			if (seat == null || seat.Paid)
				return;
			if (a.Balance < bet)
			{
				session.Send(new SPayTransaction(Protocol.TRANSACTION_FAILED_NOT_ENOUGH_MONEY, a.Balance));
				return;
			}
			seat.Paid = true;
			a.Balance -= bet;
			session.Send(new SPayTransaction(Protocol.TRANSACTION_SUCCESSFUL, a.Balance));
			Jackpot.Bet(bet);
		}

		/// C_READY: a quick play's table starts when all its players are ready.
		public void Ready(Session session)
		{
			lock (sync)
			{
				Seat seat = SeatOf(session);
				if (seat == null || !seat.Paid || started)
					return;
				seat.Ready = true;
				if (Queue && seats.TrueForAll(s => s.Robot || s.Ready))
					Start();
			}
		}

		/// The game starts with its first round.
		private void Start()
		{
			started = true;
			Session.ToRoom(new SUpdateGame(GameId, 26, Protocol.GAME_STARTED));
			Send(new Msg.Str((short) Protocol.S_GAME_STARTED, "normal"));
			var round = new SYANewRoundMsg
			{
				mode = (sbyte) mode,
				gsid = GameId,
				moveTime = MoveSeconds * 1000,
				jackpot = Jackpot.Value,
				pot = (long) bet * seats.Count,
				players = new YAPlayerItem[seats.Count],
				winnings = new long[seats.Count],
				cups = new int[seats.Count],
				dice = new int[seats.Count],
			};
			for (int i = 0; i < seats.Count; i++)
				round.players[i] = new YAPlayerItem(seats[i].Uid, seats[i].Name, 0);
			Send(round);
			Program.Log("dice " + GameId + ": " + string.Join(", ", seats.FindAll(s => !s.Robot).ConvertAll(s => s.Name)) + " against " + seats.FindAll(s => s.Robot).Count + " robot(s), bet " + bet);
			turn = 0;
			StartTurn();
		}

		private Seat Current { get { return seats[turn]; } }

		private void StartTurn()
		{
			rollsLeft = YACard.MAX_DROP_COUNT;
			Array.Clear(held, 0, Dice);
			dice = new int[Dice];
			timedOut = null;
			int move = ++moves;
			Send(new Msg.Int((short) Protocol.S_OPP_MAKE_MOVE, Current.Uid), Current.Session);
			if (Current.Session != null)
			{
				Current.Session.Send(new Msg((short) Protocol.S_YOU_MAKE_MOVE));
				var clock = new Thread(delegate ()
				{
					Thread.Sleep(MoveSeconds * 1000);
					lock (sync)
						if (!over && moves == move && Current.Session != null)
						{
							timedOut = Current;
							Send(new Msg.Str((short) Protocol.S_OPP_TIMEDOUT, Current.Name), Current.Session);
							Program.Log("dice " + GameId + ": " + Current.Name + "'s move time ran out");
						}
				});
				clock.IsBackground = true;
				clock.Start();
			}
			else if (Current.Robot)
			{
				var t = new Thread(RobotTurn);
				t.IsBackground = true;
				t.Start(Current);
			}
		}

		private void Roll(Seat s)
		{
			for (int i = 0; i < Dice; i++)
				if (!held[i] || rollsLeft == YACard.MAX_DROP_COUNT)
					dice[i] = random.Next(1, 7);
			rollsLeft--;
			s.Card.initDies(dice);
			Send(new SYARollMsg { playerId = s.Uid, dice = (int[]) dice.Clone() });
		}

		/// C_DIES_REQUEST from the player.
		public void PlayerRoll(Session session)
		{
			lock (sync)
			{
				if (over || !started || Current.Session != session || rollsLeft <= 0)
					return;
				Roll(Current);
			}
		}

		/// C_HOLD from the player: echoed to the table.
		public void PlayerHold(Session session, int die, bool hold)
		{
			lock (sync)
			{
				if (over || Current.Session != session || die < 0 || die >= Dice || rollsLeft == YACard.MAX_DROP_COUNT)
					return;
				held[die] = hold;
				Send(new SYAHoldMsg(die, hold));
			}
		}

		/// C_MOVE from the player: the cell is written when the dice allow it there.
		public void PlayerMove(Session session, int col, int row)
		{
			lock (sync)
			{
				if (over || Current.Session != session || rollsLeft == YACard.MAX_DROP_COUNT)
					return;
				if (col < 0 || col >= Current.Card.getColCount() || row < 0 || row >= YACard.ROW_COUNT || Current.Card.getPoints(col, row) < 0)
				{
					Program.Log("dice " + GameId + ": refused move " + col + "/" + row);
					return;
				}
				Move(Current, col, row);
			}
		}

		/// C_WAIT (another move time: the turn starts afresh) or C_CLAIM_WIN (the game ends, won by the
		/// claimant) from another player of the table, once a player's move time ran out
		/// (S_VOTE_RESULT closes the others' dialogs).
		public void TimedOutAnswer(Session session, bool win)
		{
			lock (sync)
			{
				Seat seat = SeatOf(session);
				if (over || timedOut == null || seat == null || seat == timedOut)
					return;
				if (!win)
				{
					Send(new Msg.Int((short) Protocol.S_VOTE_RESULT, Protocol.VOTE_RESULT_WAIT));
					StartTurn();
					return;
				}
				Send(new Msg.Int((short) Protocol.S_VOTE_RESULT, Protocol.VOTE_RESULT_KICK), timedOut.Session);
				timedOut.Session.Send(new Msg.Int((short) Protocol.S_VOTE_RESULT, Protocol.VOTE_RESULT_YOU_KICKED));
				Finish(seat);
			}
		}

		private void Move(Seat s, int col, int row)
		{
			s.Card.move(col, row, true);
			if (!s.Robot && row == YACard.YATHZEE_INDEX && s.Card.getValue(col, row) > 0)
				s.Account.Renranex++;
			Send(new SYAMoveMsg(s.Uid, col, row));
			// A move after the move time ran out closes the others' dialog.
			if (timedOut != null)
				Send(new Msg.Int((short) Protocol.S_VOTE_RESULT, Protocol.VOTE_RESULT_MOVED));
			NextTurn();
		}

		private void NextTurn()
		{
			bool full = true;
			foreach (Seat s in seats)
				full &= s.Card.getMovesLeft() == 0;
			if (full)
			{
				Finish();
				return;
			}
			turn = (turn + 1) % seats.Count;
			StartTurn();
		}

		/// A robot's turn: up to three rolls, holding the dice of its most frequent value, then
		/// the cell that scores the most (or, if none scores, the first that takes a zero).
		private void RobotTurn(object o)
		{
			var s = (Seat) o;
			try
			{
				Thread.Sleep(Program.RobotPause);
				for (int roll = 0; roll < YACard.MAX_DROP_COUNT; roll++)
				{
					lock (sync)
					{
						if (over || Current != s)
							return;
						if (roll > 0 && BestCell(s, out int _) >= 25)
							break;
						if (roll > 0)
						{
							int keep = MostFrequent();
							for (int i = 0; i < Dice; i++)
							{
								bool h = dice[i] == keep;
								if (held[i] != h)
								{
									held[i] = h;
									Send(new SYAHoldMsg(i, h));
								}
							}
						}
						Roll(s);
					}
					Thread.Sleep(Program.RobotPause);
				}
				lock (sync)
				{
					if (over || Current != s)
						return;
					BestCell(s, out int row);
					Move(s, 0, row);
				}
			}
			catch (Exception e)
			{
				Program.Log("dice robot failed: " + e);
			}
		}

		private int MostFrequent()
		{
			int[] count = new int[7];
			foreach (int d in dice)
				count[d]++;
			int best = 1;
			for (int v = 2; v <= 6; v++)
				if (count[v] >= count[best])
					best = v;
			return best;
		}

		/// The points of the best free cell for the dice, and its row.
		private int BestCell(Seat s, out int row)
		{
			int best = -1;
			row = -1;
			for (int r = 0; r < YACard.ROW_COUNT; r++)
			{
				int p = s.Card.getPoints(0, r);
				if (p > best)
				{
					best = p;
					row = r;
				}
			}
			return best;
		}

		/// The round's result: the best score wins, or the winner given (who claimed the win).
		private void Finish(Seat winner = null)
		{
			over = true;
			var order = new List<Seat>(seats);
			order.Sort((x, y) => y.Card.getTotalPoints() - x.Card.getTotalPoints());
			if (winner != null)
			{
				order.Remove(winner);
				order.Insert(0, winner);
			}
			long pot = (long) bet * seats.Count;
			int top = order[0].Card.getTotalPoints();
			int winners = winner != null ? 1 : order.FindAll(x => x.Card.getTotalPoints() == top).Count;
			var scores = new Dictionary<string, int>();
			foreach (Seat s in seats)
				scores[s.Name] = s.Card.getTotalPoints();
			Dictionary<string, long> jackpots = Jackpot.Pay(mode, scores);
			var result = Session.Versioned(new SYARoundResult(ResultSeconds, Jackpot.Value, GameId, false, GameId, pot), 1);
			result.roundTime = 0;
			for (int i = 0; i < order.Count; i++)
			{
				Seat s = order[i];
				Account a = s.Account;
				int points = s.Card.getTotalPoints();
				// Places count from 0 (the client shows place + 1); equal scores share a place.
				int place = s == winner ? 0 : order.FindIndex(winner != null ? 1 : 0, x => x.Card.getTotalPoints() == points);
				long gain = (place == 0 ? pot / winners : 0) + jackpots[s.Name];
				if (!s.Robot)
				{
					a.Balance += gain;
					a.Played++;
					if (place == 0)
						a.Won++;
					a.Experience += place == 0 ? 50 : 10;
					a.Level = 1 + a.Experience / 500;
				}
				result.add(place, s.Name, s.Robot ? 0 : a.Experience, place == 0 ? 50 : 10, 0, gain, false);
				result.entryHash[s.Name] = new YAResultEntry(s.Name, (short) points, (short) s.Card.getYathzeBonusCountTotal(), 0,
					(short) s.Card.getTotalTopPoints(), (short) s.Card.getTotalBottomPoints());
			}
			Program.Log("dice " + GameId + ": over, " + order[0].Name + " first with " + top);
			Send(result);
			// The player sees the result at the table (the round's end); then the game is over.
			var end = new Thread(delegate ()
			{
				Thread.Sleep(ResultSeconds * 1000);
				lock (sync)
					End();
			});
			end.IsBackground = true;
			end.Start();
		}

		/// After the result: the game is over (S_GAME_FINISHED) and the table closes.
		private void End()
		{
			if (closed)
				return;
			Send(new Msg.Int((short) Protocol.S_GAME_FINISHED, Protocol.GAME_FINISH_REASON_GAME_NORMAL));
			Close();
			foreach (Seat s in seats)
				if (s.Session != null)
					s.Session.DiceOver(this);
		}

		/// The table leaves the room: its players are free again (no table) and the game is
		/// removed from the room's list.
		private void Close()
		{
			closed = true;
			foreach (Seat s in seats)
			{
				Session.ToRoom(new SUpdatePlayerGame(s.Uid, -1));
				if (s.Robot)
					Session.ToRoom(new SUpdatePlayerStatus(s.Uid, Protocol.STATUS_FREE, 0));
			}
			Session.ToRoom(new Msg.Int((short) Protocol.S_REMOVE_GAME, GameId));
			Closed();
		}

		/// A player left the table: the game is over for the player, who is set free unless
		/// the leave is a C_UNQUEUE (which S_UNQUEUE answers). Before the start the table closes
		/// (a created table only when its creator leaves); in play a robot takes the seat, and the
		/// table closes when no player is left at it.
		public void Leave(Session session, bool setFree = true)
		{
			lock (sync)
			{
				Seat seat = SeatOf(session);
				if (closed || seat == null)
					return;
				if (!started && !Queue && seat != seats[0])
				{
					Unseat(seat, setFree);
					return;
				}
				seat.Session = null;
				bool others = seats.Exists(s => s != seat && !s.Robot);
				if (over)
				{
					// The result is shown: the game ends now (for the player alone while others
					// still see it).
					if (!seats.Exists(s => s.Session != null))
						End();
					else
						session.Send(new Msg.Int((short) Protocol.S_GAME_FINISHED, Protocol.GAME_FINISH_REASON_GAME_NORMAL));
					return;
				}
				// Waiting at the table the client takes the game's end; playing, it is set free.
				if (!started)
				{
					over = true;
					session.Send(new Msg.Int((short) Protocol.S_GAME_FINISHED, Protocol.GAME_FINISH_REASON_YOU_LEFT_GAME));
					Send(new Msg.Int((short) Protocol.S_GAME_FINISHED, Protocol.GAME_FINISH_REASON_GAME_CREATOR_LEFT_GAME));
					Send(new Msg((short) Protocol.S_RESET_STATE_TO_FREE));
					// Every paid seat gets its bet back (as a joiner's leave does, Unseat).
					foreach (Seat s in seats)
					{
						if (s.Paid)
							s.Account.Balance += bet;
						if (s.Session != null)
							s.Session.DiceOver(this);
					}
					session.DiceOver(this);
				}
				if (setFree)
					session.Send(new Msg((short) Protocol.S_RESET_STATE_TO_FREE));
				if (!started || !others)
				{
					over = true;
					Close();
				}
				else
					PlayForLeaver(seat);
			}
		}
	}

	public partial class Session
	{
		private DiceTable table;

		private bool HandleDice(Msg m)
		{
			if (GameId != Protocol.GAME_ID_YATHZEE)
				return false;
			if (InPartyRoom)
				return HandleParty(m);
			switch (m.getId())
			{
				case Protocol.C_ENQUEUE:
				{
					var c = (CEnqueue) m;
					LeaveDice();
					Enqueue(c.mode, c.bet, c.players);
					return true;
				}
				case Protocol.C_UNQUEUE:
					UnqueueDice();
					LeaveDice(false);
					Send(new SUnqueue());
					return true;
				case Protocol.C_PAY_TRANSACTION:
					if (table != null)
						table.Pay(this);
					return true;
				case Protocol.C_READY:
					if (table != null)
						table.Ready(this);
					return true;
				case YAProtocol.C_DIES_REQUEST:
					if (table != null)
						table.PlayerRoll(this);
					return true;
				case YAProtocol.C_HOLD:
				{
					var c = (CYAHoldMsg) m;
					if (table != null)
						table.PlayerHold(this, c.dieIndex, c.hold);
					return true;
				}
				case YAProtocol.C_MOVE:
				{
					var c = (CYAMoveMsg) m;
					if (table != null)
						table.PlayerMove(this, c.col, c.row);
					return true;
				}
				case Protocol.C_WAIT:
				case Protocol.C_CLAIM_WIN:
					if (table != null)
						table.TimedOutAnswer(this, m.getId() == Protocol.C_CLAIM_WIN);
					return true;
				case Protocol.C_BUY_GAME_ITEM:
					BuyItem(((Msg.Int) m).Value);
					return true;
				case Protocol.C_ACTIVATE_GAME_ITEM:
					ActivateItem(((Msg.Int) m).Value);
					return true;
				default:
					return HandleDiceLobby(m);
			}
		}

		public void DiceOver(DiceTable t)
		{
			if (table == t)
				table = null;
			SendBalance();
		}

		private void LeaveDice(bool setFree = true)
		{
			if (table != null)
				table.Leave(this, setFree);
			table = null;
		}
	}
}
