// Part of the game's server stand-in (no counterpart in the game): a bingo round whose player's
// link drops. The round is kept and its draw held for the player, whose next login takes the
// round back (S_RESTORE_ROUND); a human opponent is told (S_CONNECTION_PROBLEM_NOTIFY, the
// connection problem dialog S_CONNECTION_PROBLEM, S_LINKDEAD_NOTIFY when the time kept is over)
// and may then vote the player out (C_KICK_VOTE, answered by S_KICK_VOTE), which gives the
// opponent the stage; a robot opponent votes as soon as it may. The player's return ends the
// pause (S_RESUME_GAME, S_RECONNECTED_NOTIFY).
using System.Collections.Generic;
using com.selmeren.bingotournament.client.nio;
using com.selmeren.bingotournament.client.nio.cmd;
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;

namespace GameServer
{
	public partial class BingoRound
	{
		/// How long the round waits for a player whose link dropped before the player may be
		/// voted out.
		public const int ReserveSeconds = 10;

		/// The rounds kept for players whose link dropped, by account id.
		private static readonly Dictionary<int, BingoRound> kept = new Dictionary<int, BingoRound>();

		/// The round kept for the account, or null.
		public static BingoRound KeptFor(int accountId)
		{
			lock (kept)
				return kept.TryGetValue(accountId, out BingoRound r) ? r : null;
		}

		/// The session's link dropped: the player's seat waits for the player.
		public void Drop(Session s)
		{
			lock (sync)
			{
				Seat seat = SeatOf(s);
				if (over || seat == null)
					return;
				seat.AwayUntil = Now() + ReserveSeconds * 1000;
				seat.KickVotes = 0;
				lock (kept)
					kept[seat.Account.Id] = this;
				Seat other = Other(seat);
				Send(other, new Msg.Str((short) Protocol.S_CONNECTION_PROBLEM_NOTIFY, seat.Info.name));
				Send(other, Problem());
				Program.Log("bingo " + seats[0].Tournament.id + ": " + seat.Info.name + "'s link dropped, the round waits");
			}
		}

		/// The connection problem dialog's data: each seat's name, status (1 connected, 3
		/// reconnecting), the seconds left of the time kept, and the kick votes against it (a bit
		/// for each voting seat); one vote puts a player out.
		private SConnectionProblem Problem()
		{
			var m = new SConnectionProblem { name = new string[2], status = new byte[2], reservedTime = new short[2], votes = new byte[2], maxVotes = 1 };
			for (int i = 0; i < 2; i++)
			{
				Seat s = seats[i];
				m.name[i] = s.Info.name;
				m.status[i] = (byte) (s.AwayUntil < 0 ? 1 : 3);
				m.reservedTime[i] = (short) (s.AwayUntil < 0 ? 0 : (s.AwayUntil - Now() + 999) / 1000);
				m.votes[i] = (byte) s.KickVotes;
			}
			return m;
		}

		/// Whether a player's link is down, so the round waits. When the time kept for the player
		/// is over, the opponent is told and a robot opponent votes the player out.
		private bool Held()
		{
			lock (sync)
			{
				bool held = false;
				for (int i = 0; i < 2; i++)
				{
					Seat s = seats[i];
					if (s.AwayUntil < 0 || over)
						continue;
					held = true;
					if (s.AwayUntil == 0 || Now() < s.AwayUntil)
						continue;
					s.AwayUntil = 0; // the time kept is over
					Send(Other(s), new Msg.Str((short) Protocol.S_LINKDEAD_NOTIFY, s.Info.name));
					if (Other(s) == robot)
						Vote(robot, i);
				}
				return held && !over;
			}
		}

		/// C_KICK_VOTE from the player: a vote against the player of the seat at pos.
		public void KickVote(Session s, int pos)
		{
			lock (sync)
			{
				Seat voter = SeatOf(s);
				if (!over && voter != null && pos >= 0 && pos < 2)
					Vote(voter, pos);
			}
		}

		private void Vote(Seat voter, int pos)
		{
			Seat target = seats[pos];
			if (target == voter || target.AwayUntil < 0 || (target.AwayUntil > 0 && Now() < target.AwayUntil))
				return; // only a player whose time kept is over can be voted out
			target.KickVotes |= 1 << System.Array.IndexOf(seats, voter);
			Send(voter, new SKickVote((sbyte) pos, (sbyte) target.KickVotes));
			Program.Log("bingo " + seats[0].Tournament.id + ": " + voter.Info.name + " votes " + target.Info.name + " out");
			Send(voter, new Msg((short) Protocol.S_RESUME_GAME));
			Finish(voter.Info.uid);
		}

		/// The player of the kept round logs in again (on the session s): the round goes on.
		public bool Rejoin(Session s)
		{
			lock (sync)
			{
				Seat seat = System.Array.Find(seats, x => x.Session != null && x.Account.Id == s.Account.Id);
				if (over || seat == null || seat.AwayUntil < 0)
					return false;
				seat.Session = s;
				seat.AwayUntil = -1;
				seat.KickVotes = 0;
				lock (kept)
					kept.Remove(seat.Account.Id);
				var m = new SRoundData(BTProtocol.S_RESTORE_ROUND) { settings = settings };
				foreach (Seat p in seats)
				{
					int left = (int) System.Math.Max(0, p.LockedUntil - Now());
					p.Info.sanctionDuration = left;
					if (left == 0)
						p.Info.activeSanction = com.selmeren.bingotournament.client.data.FalseClaim.Type.none;
					m.players.Add(p.Info);
				}
				m.balls.AddRange(balls);
				Send(seat, m);
				Seat other = Other(seat);
				Send(other, new Msg((short) Protocol.S_RESUME_GAME));
				Send(other, new Msg.Str((short) Protocol.S_RECONNECTED_NOTIFY, seat.Info.name));
				Program.Log("bingo " + seats[0].Tournament.id + ": " + seat.Info.name + " is back");
				return true;
			}
		}

		/// The round is over: it is kept for nobody.
		private void Forget()
		{
			lock (kept)
				foreach (Seat s in seats)
					if (s.Account != null && kept.TryGetValue(s.Account.Id, out BingoRound r) && r == this)
						kept.Remove(s.Account.Id);
		}
	}
}
