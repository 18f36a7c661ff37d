// Part of the game's server stand-in (no counterpart in the game): the daily and the timed gift.
// A registered player gets the daily gift on the first load of each day (UTC) and the timed gift
// when its own timer has run out and the player claims it (C_CLAIM_GIFT); both are paid into the
// balance at once. The client learns of them, as of the timed gift's countdown, only from the
// Elritec call that the server asks it to make (SElritecCall), answered by HttpServer with the
// gift actions that Gifts.Actions writes.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;

namespace GameServer
{
	public static class Gifts
	{
		/// Money counts in ten-thousandths of a coin: 500 coins a day, 100 coins a timed gift.
		public const long DailyCredits = 5000000;
		public const long TimedCredits = 1000000;
		/// Seconds between two timed gifts (--timed-gift-seconds, GAME_TIMED_GIFT_SECONDS).
		public static int TimedSeconds = 600;

		public class State
		{
			public DateTime LastDaily;
			public int VisitedDays;
			public DateTime NextTimed;
			/// Gifts paid but not yet told to the client: type, balance before, credits.
			public readonly List<Tuple<string, long, long>> Untold = new List<Tuple<string, long, long>>();
		}

		private static readonly Dictionary<int, State> states = new Dictionary<int, State>();

		public static State Of(Account a)
		{
			lock (states)
			{
				State s;
				if (!states.TryGetValue(a.Id, out s))
					states[a.Id] = s = new State { NextTimed = DateTime.UtcNow.AddSeconds(TimedSeconds) };
				return s;
			}
		}

		/// Pays the gift into the balance and keeps it to be told.
		public static void Give(Account a, State s, string type, long credits)
		{
			lock (s)
			{
				s.Untold.Add(Tuple.Create(type, a.Balance, credits));
				a.Balance += credits;
			}
			Program.Log("gift " + type + " of " + credits + " to " + a.Name);
		}

		/// The Elritec actions of action=gifts&uid=…: the gifts not told yet and the timed gift's
		/// countdown (at least a second, so that the client counts down and then offers to collect).
		public static void Actions(StringBuilder x, NameValueCollection q)
		{
			int uid;
			State s;
			lock (states)
				if (!int.TryParse(q["uid"], out uid) || !states.TryGetValue(uid, out s))
					return;
			lock (s)
			{
				foreach (Tuple<string, long, long> g in s.Untold)
					HttpServer.Action(x, "gift", "giftType", g.Item1, "giftResult", "given", "playerBalance", g.Item2.ToString(),
						"credits", g.Item3.ToString(), "bonusMultiplier", "1", "visitedDays", s.VisitedDays.ToString(), "firstSlotDay", "1");
				s.Untold.Clear();
				int left = (int) Math.Ceiling((s.NextTimed - DateTime.UtcNow).TotalSeconds);
				HttpServer.Action(x, "timedGiftTimer", "remainingTimeNextClaim", Math.Max(1, left).ToString());
			}
		}
	}

	public partial class Session
	{
		/// On loading: the day's gift for a registered player, then the call that tells the client.
		private void GiftsOnLoad()
		{
			if (Account.Guest)
				return;
			Gifts.State s = Gifts.Of(Account);
			DateTime today = DateTime.UtcNow.Date;
			if (s.LastDaily != today)
			{
				s.VisitedDays = s.LastDaily == today.AddDays(-1) ? s.VisitedDays + 1 : 1;
				s.LastDaily = today;
				Gifts.Give(Account, s, "daily", Gifts.DailyCredits);
				SendBalance();
			}
			Send(new SElritecCall(-1, "action=gifts&uid=" + Account.Id, false));
		}

		/// C_CLAIM_GIFT: the timed gift when its timer has run out; the client is told either way.
		private void ClaimGift()
		{
			if (Account == null || Account.Guest)
				return;
			Gifts.State s = Gifts.Of(Account);
			if (DateTime.UtcNow >= s.NextTimed)
			{
				s.NextTimed = DateTime.UtcNow.AddSeconds(Gifts.TimedSeconds);
				Gifts.Give(Account, s, "timed", Gifts.TimedCredits);
				SendBalance();
			}
			Send(new SElritecCall((short) Protocol.MC_UPDATE_GIFT_CONSUMPTION, "action=gifts&uid=" + Account.Id, false));
		}
	}
}
