// Part of the game's server stand-in (no counterpart in the game): the dice game's party room's
// game. It runs in rounds: a buy round (PARTY_BUY_SECONDS) in which the room's players buy the
// round's card at the room's price (C_PAY_TRANSACTION or C_BUY_CARDS), then the round
// (PARTY_ROUND_SECONDS), in which each buyer plays a card of their own, rolling (the server rolls),
// holding and writing moves scored by the program's own YACard, the ranking (S_TOP13) and each
// one's score and place (S_SCORE) sent after every move; when the time is up or every card is
// full the round's result is sent, the pot (the prices paid) going to the best score, and the
// next buy round begins. The client is told the round's phase by S_SYNCH_MSG, as after a login.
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
	public class PartyTable
	{
		private const int Dice = YAProtocol.DICE_COUNT;
		private const int ResultSeconds = 5;
		private static PartyTable instance;
		private static readonly Random random = new Random();

		private class Player
		{
			public Session Session;
			public bool Bought;
			public YACard Card;
			public int RollsLeft;
			public int[] Dice = new int[PartyTable.Dice];
			public bool[] Held = new bool[PartyTable.Dice];
		}

		private readonly object sync = new object();
		private readonly List<Player> players = new List<Player>();
		private readonly int gameId = 90000;
		private readonly long price;
		private readonly int buySeconds;
		private readonly int roundSeconds;
		private long round;
		private bool playing;
		private DateTime phaseEnd;

		private PartyTable()
		{
			Dictionary<string, string> s = Settings.For(Protocol.GAME_ID_YATHZEE, "party");
			price = long.Parse(s["PARTY_CARD_PRICE"]);
			buySeconds = int.Parse(s["PARTY_BUY_SECONDS"]);
			roundSeconds = int.Parse(s["PARTY_ROUND_SECONDS"]);
			var t = new Thread(Run);
			t.IsBackground = true;
			t.Start();
		}

		public static PartyTable Instance
		{
			get
			{
				lock (typeof(PartyTable))
					return instance ?? (instance = new PartyTable());
			}
		}

		private int SecondsLeft
		{
			get { return Math.Max(0, (int) Math.Ceiling((phaseEnd - DateTime.UtcNow).TotalSeconds)); }
		}

		/// The rounds: a buy round, then the round, then its result, again and again.
		private void Run()
		{
			while (true)
			{
				lock (sync)
				{
					round++;
					playing = false;
					phaseEnd = DateTime.UtcNow.AddSeconds(buySeconds);
					foreach (Player p in players)
					{
						// After a result the client waits for the buy round (425).
						if (round > 1)
							p.Session.Send(new Msg.Int((short) 425, buySeconds));
						BuyRound(p, true);
					}
				}
				Thread.Sleep(buySeconds * 1000);
				lock (sync)
				{
					playing = true;
					phaseEnd = DateTime.UtcNow.AddSeconds(roundSeconds);
					foreach (Player p in players)
						Start(p);
				}
				while (DateTime.UtcNow < phaseEnd)
				{
					Thread.Sleep(500);
					lock (sync)
						if (players.TrueForAll(p => !p.Bought || p.Card.getMovesLeft() == 0) && players.Exists(p => p.Bought))
							break;
				}
				lock (sync)
					Result();
				Thread.Sleep(ResultSeconds * 1000);
			}
		}

		private SYASynchMsg Synch(Player p, int state)
		{
			// While the round runs the client reads roundTime as the time left in it.
			var m = new SYASynchMsg(state, round, playing ? SecondsLeft : roundSeconds, buySeconds, SecondsLeft, Place(p), p.Card.getTotalPoints(),
				13 - p.Card.getMovesLeft(), YACard.MAX_DROP_COUNT - p.RollsLeft, 0, price * players.FindAll(x => x.Bought).Count,
				p.Card.getYathzeBonusCountTotal(), null, Grid(p.Card), p.Bought, false, 0, 0, 0);
			return m;
		}

		/// The card's cells as the synch gives them (-1 for an empty one).
		private static short[] Grid(YACard card)
		{
			var grid = new short[19];
			for (int row = 0; row < grid.Length; row++)
				grid[row] = (short) card.getValue(0, row);
			return grid;
		}

		/// The round's settings and the buy round's phase, with a new card.
		private void BuyRound(Player p, bool fresh)
		{
			if (fresh)
			{
				p.Bought = false;
				p.Card = new YACard(1, 0);
			}
			var s = new SYARoundSettingsMsg(roundSeconds, buySeconds, roundSeconds, SecondsLeft) { priceToJoin = price, jackpotLimit = 0 };
			p.Session.Send(s);
			p.Session.Send(Synch(p, YAProtocol.GS_BUY_ROUND));
		}

		/// The round starts for the player: a buyer plays (S_YOU_MAKE_MOVE), the others watch the
		/// buy screen until the next buy round.
		private void Start(Player p)
		{
			if (!p.Bought)
			{
				p.Session.Send(Synch(p, YAProtocol.GS_ROUND));
				return;
			}
			p.RollsLeft = YACard.MAX_DROP_COUNT;
			p.Session.Send(Synch(p, YAProtocol.GS_WAIT_FOR_ALL_SERVERS));
			p.Session.Send(new Msg((short) Protocol.S_YOU_MAKE_MOVE));
			Top13();
		}

		/// C_JOIN in the party room: the player joins the room's game and is told its phase.
		public void Join(Session s)
		{
			lock (sync)
			{
				Player p = players.Find(x => x.Session == s);
				if (p == null)
					players.Add(p = new Player { Session = s, Card = new YACard(1, 0) });
				s.Send(new SUpdatePlayerGame(s.Account.Id, gameId));
				s.Send(new Msg((short) YAProtocol.S_JOIN_SUCCESSFUL));
				if (playing)
				{
					s.Send(new SYARoundSettingsMsg(roundSeconds, buySeconds, roundSeconds, SecondsLeft) { priceToJoin = price });
					s.Send(Synch(p, YAProtocol.GS_ROUND));
				}
				else
					BuyRound(p, false);
			}
		}

		/// C_REQUEST_SYNCH (after the practice): the round's phase again.
		public void Resynch(Session s)
		{
			lock (sync)
			{
				Player p = players.Find(x => x.Session == s);
				if (p != null)
					s.Send(Synch(p, playing ? YAProtocol.GS_ROUND : YAProtocol.GS_BUY_ROUND));
			}
		}

		public void Leave(Session s)
		{
			lock (sync)
				players.RemoveAll(x => x.Session == s);
		}

		/// C_PAY_TRANSACTION or C_BUY_CARDS: the card of the round is bought, in the buy round or
		/// while the round runs.
		public void Buy(Session s)
		{
			lock (sync)
			{
				Player p = players.Find(x => x.Session == s);
				if (p == null || p.Bought)
					return;
				Account a = s.Account;
				if (a.Balance < price)
				{
					s.Send(new SPayTransaction(Protocol.TRANSACTION_FAILED_NOT_ENOUGH_MONEY, a.Balance));
					return;
				}
				a.Balance -= price;
				p.Bought = true;
				p.Card = new YACard(1, 0);
				Program.Log("party " + round + ": " + a.Name + " bought a card");
				s.Send(new SPayTransaction(Protocol.TRANSACTION_SUCCESSFUL, a.Balance));
				if (playing)
					Start(p);
				else
					s.Send(Synch(p, YAProtocol.GS_BUY_ROUND));
			}
		}

		private Player Playing(Session s)
		{
			Player p = players.Find(x => x.Session == s);
			return p != null && p.Bought && playing && p.Card.getMovesLeft() > 0 ? p : null;
		}

		/// C_DIES_REQUEST: the dice not held are rolled.
		public void Roll(Session s)
		{
			lock (sync)
			{
				Player p = Playing(s);
				if (p == null || p.RollsLeft <= 0)
					return;
				for (int i = 0; i < Dice; i++)
					if (!p.Held[i] || p.RollsLeft == YACard.MAX_DROP_COUNT)
						p.Dice[i] = random.Next(1, 7);
				p.RollsLeft--;
				p.Card.initDies(p.Dice);
				s.Send(new SYARollMsg { playerId = s.Account.Id, dice = (int[]) p.Dice.Clone() });
			}
		}

		/// C_HOLD: echoed.
		public void Hold(Session s, int die, bool hold)
		{
			lock (sync)
			{
				Player p = Playing(s);
				if (p == null || die < 0 || die >= Dice || p.RollsLeft == YACard.MAX_DROP_COUNT)
					return;
				p.Held[die] = hold;
				s.Send(new SYAHoldMsg(die, hold));
			}
		}

		/// C_MOVE: the cell is written when the dice allow it there; the score, place and ranking
		/// follow, and a new move begins.
		public void Move(Session s, int col, int row)
		{
			lock (sync)
			{
				Player p = Playing(s);
				if (p == null || p.RollsLeft == YACard.MAX_DROP_COUNT || col != 0 || row < 0 || row >= YACard.ROW_COUNT || p.Card.getPoints(col, row) < 0)
					return;
				p.Card.move(col, row, true);
				if (row == YACard.YATHZEE_INDEX && p.Card.getValue(col, row) > 0)
					s.Account.Renranex++;
				p.RollsLeft = YACard.MAX_DROP_COUNT;
				Array.Clear(p.Held, 0, Dice);
				s.Send(new SYAMoveMsg(s.Account.Id, col, row));
				s.Send(new SYAScoreMsg(p.Card.getTotalPoints(), Place(p), p.Card.getMovesLeft() > 0));
				Top13();
			}
		}

		/// The player's place among the buyers (1 the best).
		private int Place(Player p)
		{
			if (!p.Bought)
				return 0;
			int points = p.Card.getTotalPoints();
			return 1 + players.FindAll(x => x.Bought && x.Card.getTotalPoints() > points).Count;
		}

		private List<Player> Ranking()
		{
			List<Player> order = players.FindAll(x => x.Bought);
			order.Sort((x, y) => y.Card.getTotalPoints() - x.Card.getTotalPoints());
			return order;
		}

		private void Top13()
		{
			List<Player> order = Ranking();
			var m = new SYATop13Msg(SecondsLeft);
			m.records = new YATop13Item[Math.Min(13, order.Count)];
			for (int i = 0; i < m.records.Length; i++)
				m.records[i] = new YATop13Item(order[i].Session.Account.Name, order[i].Card.getTotalPoints(), 13 - order[i].Card.getMovesLeft());
			foreach (Player p in players)
				p.Session.Send(m);
		}

		/// The round's result to the room: the pot goes to the best score (shared when equal).
		private void Result()
		{
			playing = false;
			List<Player> order = Ranking();
			long pot = price * order.Count;
			int top = order.Count > 0 ? order[0].Card.getTotalPoints() : 0;
			int winners = order.FindAll(x => x.Card.getTotalPoints() == top).Count;
			var result = Session.Versioned(new SYARoundResult(ResultSeconds, 0, round, false, gameId, pot), 1);
			result.roundTime = 0;
			foreach (Player p in order)
			{
				Account a = p.Session.Account;
				int points = p.Card.getTotalPoints();
				int place = Place(p) - 1;
				long gain = points == top ? pot / winners : 0;
				a.Balance += gain;
				a.Played++;
				if (place == 0)
					a.Won++;
				a.Experience += place == 0 ? 50 : 10;
				result.add(place, a.Name, a.Experience, place == 0 ? 50 : 10, 0, gain, false);
				result.entryHash[a.Name] = new YAResultEntry(a.Name, (short) points, (short) p.Card.getYathzeBonusCountTotal(), 0,
					(short) p.Card.getTotalTopPoints(), (short) p.Card.getTotalBottomPoints());
			}
			Program.Log("party " + round + ": over, " + (order.Count > 0 ? order[0].Session.Account.Name + " first with " + top : "no buyers"));
			var balances = new SYAUpdateBalancesMsg { balances = new long[] { pot, 0, 0 } };
			foreach (Player p in players)
			{
				p.Session.Send(balances);
				if (order.Count > 0)
					p.Session.Send(result);
				else
					p.Session.Send(new Msg((short) 427));
				p.Session.SendBalance();
			}
		}
	}

	public partial class Session
	{
		/// The party room's messages (DiceTable.cs's HandleDice asks first).
		private bool HandleParty(Msg m)
		{
			switch (m.getId())
			{
				case Protocol.C_JOIN:
					PartyTable.Instance.Join(this);
					return true;
				case Protocol.C_PAY_TRANSACTION:
				case YAProtocol.C_BUY_CARDS:
					PartyTable.Instance.Buy(this);
					return true;
				case Protocol.C_READY:
					return true;
				case Protocol.C_START_PRACTISING:
				case Protocol.C_STOP_PRACTISING:
					// The practice is played by the client alone; the room sees the player practise.
					ToRoomAndMe(new SUpdatePlayerStatus(Account.Id, m.getId() == Protocol.C_START_PRACTISING ? Protocol.STATUS_PRACTISING : Protocol.STATUS_PLAYING, 0));
					return true;
				case YAProtocol.C_REQUEST_SYNCH:
					PartyTable.Instance.Resynch(this);
					return true;
				case YAProtocol.C_DIES_REQUEST:
					PartyTable.Instance.Roll(this);
					return true;
				case YAProtocol.C_HOLD:
				{
					var c = (CYAHoldMsg) m;
					PartyTable.Instance.Hold(this, c.dieIndex, c.hold);
					return true;
				}
				case YAProtocol.C_MOVE:
				{
					var c = (CYAMoveMsg) m;
					PartyTable.Instance.Move(this, c.col, c.row);
					return true;
				}
				default:
					return false;
			}
		}
	}
}
