// Part of the game's server stand-in (no counterpart in the game): the dice game's jackpot. It
// grows by a share of every bet paid at a table; its value goes to the players of the classic
// room (405; the party room has none) and into each new round; a player whose score at the
// round's end reaches the points that the client shows (the settings' JACKPOT_NORMAL_POINTS, or
// JACKPOT_TRIPPLE_POINTS for the triple mode) wins it (shared among such players), told to the
// room (406), and it starts again from 0.
using System.Collections.Generic;
using com.selmeren.client.nio;
using com.selmeren.nio;
using games.renranex.common;
using games.renranex.common.cmd;

namespace GameServer
{
	public static class Jackpot
	{
		/// The share of each bet that goes into the jackpot, in percent.
		private const int SharePercent = 5;
		private static readonly object sync = new object();
		private static long value;

		public static long Value
		{
			get { lock (sync) return value; }
		}

		/// A bet was paid: the jackpot grows by its share and the room is told.
		public static void Bet(long bet)
		{
			long now;
			lock (sync)
				now = value += bet * SharePercent / 100;
			Session.SendToRoom(Program.DicePort, new Msg.LongM((short) YAProtocol.S_SET_JACKPOT, now));
		}

		/// The points that win the jackpot in the mode.
		public static int Limit(int mode)
		{
			Dictionary<string, string> s = Settings.For(Protocol.GAME_ID_YATHZEE);
			string key = mode == 0 ? "JACKPOT_NORMAL_POINTS" : "JACKPOT_TRIPPLE_POINTS";
			return s.TryGetValue(key, out string v) && int.TryParse(v, out int n) ? n : int.MaxValue;
		}

		/// The round's end: the winners (the players whose score reached the mode's limit) share
		/// the jackpot; each one's share, by name (0 for those who did not win it).
		public static Dictionary<string, long> Pay(int mode, Dictionary<string, int> scores)
		{
			int limit = Limit(mode);
			var won = new Dictionary<string, long>();
			var winners = new List<string>();
			foreach (KeyValuePair<string, int> s in scores)
				if (s.Value >= limit)
					winners.Add(s.Key);
			long share = 0;
			lock (sync)
				if (winners.Count > 0 && value > 0)
				{
					share = value / winners.Count;
					value = 0;
				}
			foreach (KeyValuePair<string, int> s in scores)
				won[s.Key] = winners.Contains(s.Key) ? share : 0;
			if (share > 0)
			{
				foreach (string w in winners)
				{
					Program.Log("jackpot: " + w + " wins " + share);
					Session.SendToRoom(Program.DicePort, new SYAShowJackpotMsg { name = w, balance = share });
				}
				Session.SendToRoom(Program.DicePort, new Msg.LongM((short) YAProtocol.S_SET_JACKPOT, 0));
			}
			return won;
		}
	}

	public partial class Session
	{
		/// To every loaded session of the room on that port.
		public static void SendToRoom(int port, Msg m)
		{
			List<Session> all;
			lock (loadedSessions)
				all = loadedSessions.FindAll(s => s.LocalPort == port);
			foreach (Session s in all)
				s.Send(m);
		}
	}
}
