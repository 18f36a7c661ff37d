// Part of the game's server stand-in (no counterpart in the game): one stage of a bingo tournament,
// played by two players who waited for the same tournament, or by a player against a robot
// opponent. Each gets a card; the balls are drawn at the speeds of the tournament's phases; a claim is checked against the balls drawn, a false one is
// punished as the tournament says; the stage ends when a player has the prizes that the win type
// asks for, or when the balls run out (the one with more prizes wins, else a draw).
using System;
using System.Collections.Generic;
using System.Threading;
using com.selmeren.bingotournament.client.data;
using com.selmeren.bingotournament.client.nio;
using com.selmeren.bingotournament.client.nio.cmd;
using com.selmeren.client.nio;
using com.selmeren.nio;

namespace GameServer
{
	public partial class BingoRound
	{
		public const int RobotUid = Protocol.PLAYER_ROBOT_UID;
		private const int Center = 12;
		private const int StartDelaySeconds = 5;

		private class Seat
		{
			public SRoundData.PlayerInfo Info;
			public Session Session; // null for the robot
			public Account Account;
			public Tournament Tournament;
			public long AwayUntil = -1; // the link dropped: the end of the time kept for the player
			public int KickVotes;
			public int Marked;
			public int FalseClaims;
			public long LockedUntil;
			public readonly List<int> Prizes = new List<int>(); // indexes into the masks
		}

		private static readonly List<KeyValuePair<PrizeType, int>> Masks = MakeMasks();
		private static readonly Random random = new Random();

		private readonly object sync = new object();
		private readonly TournamentSettings settings;
		private readonly Seat[] seats;
		private readonly Seat robot; // null when two players play
		private readonly List<byte> balls = new List<byte>();
		private readonly List<byte> bag = new List<byte>();
		private volatile bool over;
		private long robotClaimAt = -1;

		/// The player of session a in tournament ta against the player of session b in tournament
		/// tb, or against a robot when b is null.
		public BingoRound(TournamentSettings settings, Session a, Tournament ta, Session b, Tournament tb)
		{
			this.settings = settings;
			Seat first = NewSeat(a, ta);
			Seat second;
			if (b != null)
				second = NewSeat(b, tb);
			else
			{
				string robotName = Tournaments.Robots[random.Next(Tournaments.Robots.Length)];
				if (robotName == a.Account.Name)
					robotName += "2";
				second = robot = new Seat { Info = NewPlayer(RobotUid, robotName, 0) };
				robot.Info.exp = random.Next(50, 1500);
			}
			seats = new[] { first, second };
			for (byte bl = 1; bl <= 75; bl++)
				bag.Add(bl);
		}

		private Seat NewSeat(Session s, Tournament t)
		{
			return new Seat { Info = NewPlayer(s.Account.Id, s.Account.Name, s.Account.Experience), Session = s, Account = s.Account, Tournament = t };
		}

		/// Whether the session's player plays the tournament in this round.
		public bool Plays(Session s, long tournamentId)
		{
			Seat seat = SeatOf(s);
			return seat != null && seat.Tournament.id == tournamentId;
		}

		private Seat SeatOf(Session s)
		{
			return Array.Find(seats, x => x.Session == s);
		}

		private Seat Other(Seat s)
		{
			return seats[0] == s ? seats[1] : seats[0];
		}

		/// To the player of the seat, while the player's link is up.
		private static void Send(Seat s, Msg m)
		{
			if (s.Session != null && s.AwayUntil < 0)
				s.Session.Send(m);
		}

		private void SendAll(Msg m)
		{
			foreach (Seat s in seats)
				Send(s, m);
		}

		private SRoundData.PlayerInfo NewPlayer(int uid, string name, long exp)
		{
			return new SRoundData.PlayerInfo
			{
				uid = uid,
				name = name,
				exp = exp,
				card = NewCard(),
				prizes = 0,
				activeSanction = FalseClaim.Type.none,
				sanctionDuration = 0,
			};
		}

		/// Five numbers a column from its fifteen (B 1-15 ... O 61-75), the centre free; with
		/// scrambled numbers any 24 of the 75 anywhere.
		private TBingoCard NewCard()
		{
			var card = new TBingoCard();
			List<int> any = new List<int>();
			for (int n = 1; n <= 75; n++)
				any.Add(n);
			Shuffle(any);
			for (int row = 0; row < 5; row++)
				card.data[row] = new byte[5];
			int k = 0;
			for (int col = 0; col < 5; col++)
			{
				List<int> column = new List<int>();
				for (int n = col * 15 + 1; n <= col * 15 + 15; n++)
					column.Add(n);
				Shuffle(column);
				for (int row = 0; row < 5; row++)
				{
					if (row == 2 && col == 2)
						continue;
					card.data[row][col] = (byte) (settings.scrambledNumbers ? any[k++] : column[row]);
				}
			}
			card.dbid = random.Next(1, int.MaxValue);
			return card;
		}

		private static void Shuffle<T>(List<T> list)
		{
			for (int i = list.Count - 1; i > 0; i--)
			{
				int j = random.Next(i + 1);
				T t = list[i];
				list[i] = list[j];
				list[j] = t;
			}
		}

		/// The client's own prize masks: the five rows, the five columns, the two diagonals (the
		/// centre left out of each) and the whole card.
		private static List<KeyValuePair<PrizeType, int>> MakeMasks()
		{
			var masks = new List<KeyValuePair<PrizeType, int>>();
			for (int row = 0; row < 5; row++)
			{
				int h = 0, v = 0;
				for (int i = 0; i < 5; i++)
				{
					h |= 1 << (row * 5 + i);
					v |= 1 << (row + 5 * i);
				}
				masks.Add(new KeyValuePair<PrizeType, int>(PrizeType.horizontal, h & ~(1 << Center)));
				masks.Add(new KeyValuePair<PrizeType, int>(PrizeType.vertical, v & ~(1 << Center)));
			}
			int d1 = 0, d2 = 0;
			for (int x = 0; x < 5; x++)
			{
				d1 |= 1 << (x * 6);
				d2 |= 1 << ((x + 1) * 4);
			}
			masks.Add(new KeyValuePair<PrizeType, int>(PrizeType.diagonalBT, d1 & ~(1 << Center)));
			masks.Add(new KeyValuePair<PrizeType, int>(PrizeType.diagonalTB, d2 & ~(1 << Center)));
			masks.Add(new KeyValuePair<PrizeType, int>(PrizeType.bingo, ((1 << 25) - 1) & ~(1 << Center)));
			return masks;
		}

		/// Whether the mask counts as a prize under the tournament's win type.
		private bool Counts(PrizeType type)
		{
			if (settings.winType == WinType.bingo || settings.winType == WinType.pattern)
				return type == PrizeType.bingo;
			return type != PrizeType.bingo;
		}

		private int PrizesToWin()
		{
			switch (settings.winType)
			{
				case WinType.twoPrizes: return 2;
				case WinType.threePrizes: return 3;
				default: return 1;
			}
		}

		/// The cells of the card whose numbers have been drawn, the free centre included.
		private int Drawn(Seat s)
		{
			int cells = 1 << Center;
			for (int row = 0; row < 5; row++)
				for (int col = 0; col < 5; col++)
					if ((row != 2 || col != 2) && balls.Contains(s.Info.card.data[row][col]))
						cells |= 1 << (row * 5 + col);
			return cells;
		}

		private static long Now()
		{
			return Environment.TickCount64;
		}

		private short SpeedOf(int ballNumber)
		{
			Phase p = settings.phases.Find(x => x.balls >= ballNumber);
			return p != null ? p.speed : settings.phases[settings.phases.Count - 1].speed;
		}

		/// Deals the stage and plays it on its own thread.
		public void Start()
		{
			var data = new SRoundData();
			data.players.Add(seats[0].Info);
			data.players.Add(seats[1].Info);
			data.settings = settings;
			data.timeUntilRoundStart = StartDelaySeconds;
			SendAll(data);
			var t = new Thread(Run);
			t.IsBackground = true;
			t.Name = "bingo-" + seats[0].Tournament.id;
			t.Start();
		}

		private void Run()
		{
			try
			{
				Thread.Sleep(StartDelaySeconds * 1000);
				if (over)
					return;
				SendAll(new Msg((short) Protocol.S_YOU_MAKE_MOVE));
				while (!over && bag.Count > 0)
				{
					long next = Now() + SpeedOf(balls.Count + 1);
					while (!over && Now() < next)
					{
						Thread.Sleep(20);
						if (Held())
						{
							// The draw and the robot wait while a player's link is down.
							next += 20;
							if (robotClaimAt >= 0)
								robotClaimAt += 20;
							continue;
						}
						RobotTick();
					}
					if (over)
						return;
					DrawBall();
				}
				// The balls have run out: the last ball's time to claim, then the result.
				long end = Now() + SpeedOf(75);
				while (!over && Now() < end)
				{
					Thread.Sleep(20);
					if (Held())
						end += 20;
					else
						RobotTick();
				}
				lock (sync)
				{
					if (over)
						return;
					int first = seats[0].Prizes.Count, second = seats[1].Prizes.Count;
					Finish(first > second ? seats[0].Info.uid : second > first ? seats[1].Info.uid : -1);
				}
			}
			catch (Exception e)
			{
				Program.Log("bingo round failed: " + e);
			}
		}

		private void DrawBall()
		{
			lock (sync)
			{
				int i = random.Next(bag.Count);
				byte ball = bag[i];
				bag.RemoveAt(i);
				balls.Add(ball);
				if (robot != null)
				{
					// The robot marks the ball when it has it (now and then one ball late).
					int drawn = Drawn(robot);
					if (random.Next(10) < 9)
						robot.Marked = drawn;
					else
						robot.Marked |= drawn & ~CellOf(robot, ball);
				}
				foreach (Seat s in seats)
					Send(s, new STBingoMove(ball, Other(s).Marked));
				if (robot != null && robotClaimAt < 0 && NewPrizes(robot, robot.Marked | (1 << Center)).Count > 0)
					robotClaimAt = Now() + random.Next(1500, 4500);
			}
		}

		private int CellOf(Seat s, byte ball)
		{
			for (int row = 0; row < 5; row++)
				for (int col = 0; col < 5; col++)
					if (s.Info.card.data[row][col] == ball && (row != 2 || col != 2))
						return 1 << (row * 5 + col);
			return 0;
		}

		private void RobotTick()
		{
			lock (sync)
			{
				if (over || robot == null || robotClaimAt < 0 || Now() < robotClaimAt)
					return;
				robotClaimAt = -1;
				robot.Marked = Drawn(robot);
				Claim(robot, robot.Marked);
			}
		}

		/// The prizes that the marked cells make and the seat has not won yet.
		private List<int> NewPrizes(Seat s, int marked)
		{
			var list = new List<int>();
			for (int i = 0; i < Masks.Count; i++)
				if (Counts(Masks[i].Key) && !s.Prizes.Contains(i) && (marked & Masks[i].Value) == Masks[i].Value)
					list.Add(i);
			return list;
		}

		/// C_MARKED_CELLS: the player's marks after a ball.
		public void Marked(Session s, int cells)
		{
			lock (sync)
			{
				Seat seat = SeatOf(s);
				if (seat != null)
					seat.Marked = cells;
			}
		}

		/// C_CLAIM from the player.
		public void PlayerClaim(Session s, int cells)
		{
			lock (sync)
			{
				Seat seat = SeatOf(s);
				if (over || seat == null)
					return;
				if (Now() < seat.LockedUntil)
					return; // the claim button is locked; a claim while locked changes nothing
				Claim(seat, cells);
			}
		}

		private void Claim(Seat s, int cells)
		{
			int marked = cells | (1 << Center);
			int drawn = Drawn(s);
			int claimed = s.Info.card.claimed | (1 << Center);
			FalseClaim.Type wrong = FalseClaim.Type.none;
			List<int> prizes = null;
			if ((marked & ~drawn) != 0)
				wrong = FalseClaim.Type.wrongNumberMarked;
			else if ((claimed & ~marked) != 0)
				wrong = FalseClaim.Type.claimedNumberUnmarked;
			else
			{
				prizes = NewPrizes(s, marked);
				if (prizes.Count == 0)
					wrong = FalseClaim.Type.nothingToClaim;
			}

			if (wrong != FalseClaim.Type.none)
			{
				s.FalseClaims++;
				switch (settings.falseClaimPunishType)
				{
					case FalseClaim.PunishType.unmarkAll:
						s.Marked = claimed;
						break;
					case FalseClaim.PunishType.unmarkIncorrect:
						s.Marked = marked & drawn;
						break;
					default:
						s.Marked = marked;
						break;
				}
				int lockMs = (int) (settings.incorrectBallPenalty * Math.Pow(settings.wrongClaimMultiplier, s.FalseClaims - 1));
				s.LockedUntil = Now() + lockMs;
				s.Info.activeSanction = wrong;
				s.Info.sanctionDuration = lockMs;
				var m = new SFalseClaim { uid = s.Info.uid, type = wrong, lockDuration = lockMs, marked = s.Marked, claimed = claimed };
				SendAll(m);
				Program.Log("bingo " + seats[0].Tournament.id + ": false claim by " + s.Info.name + " (" + wrong + "), locked " + lockMs + " ms");
				return;
			}

			var won = new List<SClaimed.Prize>();
			foreach (int i in prizes)
			{
				s.Prizes.Add(i);
				claimed |= Masks[i].Value;
				won.Add(new SClaimed.Prize(Masks[i].Key, Masks[i].Value));
			}
			s.Marked = marked;
			s.Info.card.claimed = claimed;
			s.Info.prizes = (byte) s.Prizes.Count;
			SendAll(new SClaimed { uid = s.Info.uid, marked = marked, claimed = claimed, prizes = won.ToArray(), prizesCollectedTotal = s.Prizes.Count });
			Program.Log("bingo " + seats[0].Tournament.id + ": " + s.Info.name + " claimed " + won.Count + " prize(s), " + s.Prizes.Count + " in all");
			if (s.Prizes.Count >= PrizesToWin())
				Finish(s.Info.uid);
			else if (s == robot && NewPrizes(robot, robot.Marked).Count > 0)
				robotClaimAt = Now() + random.Next(1500, 4500);
		}

		/// The player left: the stage goes to the opponent.
		public void Abandon(Session s)
		{
			lock (sync)
			{
				Seat seat = SeatOf(s);
				if (!over && seat != null)
					Finish(Other(seat).Info.uid);
			}
		}

		private void Finish(int winner)
		{
			over = true;
			Forget();
			foreach (Seat s in seats)
				if (s.Session != null)
					s.Session.BingoStageOver(this, s.Account, s.Tournament, settings, winner, Other(s).Info);
		}
	}
}
