// Part of the game's server stand-in (no counterpart in the game): the tournament types it offers
// (data/tournaments.txt, sent as S_SETTINGS) and the tournaments that the players are running,
// kept in memory per account.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using com.selmeren.bingotournament.client.data;

namespace GameServer
{
	public static class Tournaments
	{
		/// At most this many running tournaments per player (the lobby's save slots).
		public const int Slots = 6;

		public static readonly List<TournamentSettings> Settings = new List<TournamentSettings>();
		public static string[] Robots = { "Robot" };
		private static readonly Dictionary<int, Dictionary<long, Tournament>> running = new Dictionary<int, Dictionary<long, Tournament>>();
		private static long nextId = 1;

		public static void Load(string path)
		{
			if (!File.Exists(path))
			{
				Program.Log("no tournaments: " + path + " is missing");
				return;
			}
			foreach (string raw in File.ReadAllLines(path))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
					continue;
				string[] f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (f[0] == "robots")
				{
					Robots = f[1..];
					continue;
				}
				var s = new TournamentSettings
				{
					id = int.Parse(f[0]),
					name = int.Parse(f[1]),
					sortId = byte.Parse(f[2]),
					status = TournamentSettings.Status.active,
					stake = long.Parse(f[3]),
					stages = byte.Parse(f[4]),
					payouts = new Dictionary<byte, long>(),
					scrambledNumbers = bool.Parse(f[6]),
					winType = (WinType) Enum.Parse(typeof(WinType), f[7]),
					falseClaimPunishType = (FalseClaim.PunishType) Enum.Parse(typeof(FalseClaim.PunishType), f[8]),
					incorrectBallPenalty = int.Parse(f[9]),
					wrongClaimMultiplier = double.Parse(f[10], CultureInfo.InvariantCulture),
					phases = new List<Phase>(),
				};
				foreach (string p in f[5].Split(','))
				{
					string[] kv = p.Split(':');
					s.payouts[byte.Parse(kv[0])] = long.Parse(kv[1]);
				}
				foreach (string p in f[11].Split(';'))
				{
					string[] b = p.Split('/');
					var phase = new Phase(byte.Parse(b[0]), short.Parse(b[1]), (Phase.Type) Enum.Parse(typeof(Phase.Type), b[2]));
					phase.combine = b.Length > 3 && b[3] == "combine";
					s.phases.Add(phase);
				}
				Settings.Add(s);
			}
			Program.Log(Settings.Count + " tournament types");
		}

		public static TournamentSettings Find(int settingsId)
		{
			return Settings.Find(s => s.id == settingsId);
		}

		public static int Now()
		{
			return (int) DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}

		private static Dictionary<long, Tournament> Of(Account a)
		{
			Dictionary<long, Tournament> d;
			if (!running.TryGetValue(a.Id, out d))
				running[a.Id] = d = new Dictionary<long, Tournament>();
			return d;
		}

		public static List<Tournament> Running(Account a)
		{
			lock (running)
				return new List<Tournament>(Of(a).Values);
		}

		public static Tournament Get(Account a, long id)
		{
			lock (running)
			{
				Tournament t;
				return Of(a).TryGetValue(id, out t) ? t : null;
			}
		}

		/// A new tournament of the type for the player, or null when all the slots are taken.
		public static Tournament Start(Account a, TournamentSettings s)
		{
			lock (running)
			{
				Dictionary<long, Tournament> d = Of(a);
				if (d.Count >= Slots)
					return null;
				var t = new Tournament(nextId++, s.id, a.Id, Now());
				t.gsid = t.id;
				d[t.id] = t;
				return t;
			}
		}

		public static void Remove(Account a, long id)
		{
			lock (running)
				Of(a).Remove(id);
		}
	}
}
