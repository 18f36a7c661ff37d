// Part of the game's server stand-in (no counterpart in the game): a bingo player waiting for an
// opponent. Two players who wait for the same tournament play each other; a player still alone
// after a few seconds gets a robot. The player may leave the queue (C_UNQUEUE, answered by
// S_UNQUEUE), which gives the stake back. A player whose link drops leaves the queue, or keeps
// the seat of a running round for the next login (see BingoRoundAway.cs).
using System.Collections.Generic;
using System.Threading;
using com.selmeren.bingotournament.client.data;
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;

namespace GameServer
{
	public partial class Session
	{
		/// How long a player waits for another before a robot is seated.
		private const int QueueSeconds = 5;

		private class Waiting
		{
			public Session Session;
			public Tournament Tournament;
			public TournamentSettings Settings;
			public long Stake;
			public Timer Timer;
		}

		private static readonly List<Waiting> queue = new List<Waiting>();
		private Waiting waiting;

		/// The player waits for an opponent for the tournament's stage; stake is what the start
		/// took (given back if the player leaves the queue).
		private void Enqueue(Tournament t, TournamentSettings s, long stake)
		{
			Waiting other;
			lock (queue)
			{
				other = queue.Find(w => w.Settings.id == s.id && w.Session.Account.Id != Account.Id);
				if (other == null)
				{
					var w = new Waiting { Session = this, Tournament = t, Settings = s, Stake = stake };
					waiting = w;
					queue.Add(w);
					w.Timer = new Timer(delegate { SeatRobot(w); }, null, QueueSeconds * 1000, Timeout.Infinite);
					return;
				}
				queue.Remove(other);
				other.Timer.Dispose();
				other.Session.waiting = null;
			}
			var r = new BingoRound(s, other.Session, other.Tournament, this, t);
			other.Session.PlayStage(r, other.Tournament, s);
			PlayStage(r, t, s);
			r.Start();
		}

		private static void SeatRobot(Waiting w)
		{
			lock (queue)
			{
				if (!queue.Remove(w))
					return;
				w.Session.waiting = null;
			}
			var r = new BingoRound(w.Settings, w.Session, w.Tournament, null, null);
			w.Session.PlayStage(r, w.Tournament, w.Settings);
			r.Start();
		}

		/// Leaves the queue; the stake of a tournament just started is given back and the
		/// tournament undone. False when the player was not waiting.
		private bool Unqueue()
		{
			Waiting w = waiting;
			lock (queue)
			{
				if (w == null || !queue.Remove(w))
					return false;
				w.Timer.Dispose();
				waiting = null;
			}
			if (w.Stake > 0)
			{
				Account.Balance += w.Stake;
				Tournaments.Remove(Account, w.Tournament.id);
			}
			return true;
		}

		/// C_UNQUEUE: the player leaves the search for an opponent.
		private void LeaveQueue()
		{
			if (!Unqueue())
				return;
			Send(new SUnqueue());
			SendTournaments();
			SendBalance();
		}

		/// The link dropped: the player leaves the queue, or keeps the seat of a running round.
		private void DropOut()
		{
			Unqueue();
			if (round != null)
				round.Drop(this);
			round = null;
		}

		/// After the loading: a round kept for the player goes on.
		private void Rejoin()
		{
			BingoRound r = GameId == Protocol.GAME_ID_BINGO_TOURNAMENT ? BingoRound.KeptFor(Account.Id) : null;
			if (r == null)
				return;
			round = r;
			if (!r.Rejoin(this))
				round = null;
		}
	}
}
