// Part of the game's server stand-in (no counterpart in the game): the Facebook gifts between
// players. A gift sent through Facebook is told to the server (C_FB_GIFT_REQUEST: the Facebook
// ids it reached), which keeps it for each recipient and keeps the sender's history (sent to
// whom and when, S_FB_GIFT_REQUEST); the recipient's accept (C_FB_ACCEPT_GIFT_REQUEST) pays
// FACEBOOK_SEND_GIFT_AMOUNT coins of the settings into the balance once per gift kept, and a gift
// sent in return is kept for the sender in turn.
using System;
using System.Collections.Generic;
using System.IO;
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;

namespace GameServer
{
	/// C_FB_GIFT_REQUEST as the client writes it.
	public class FBGiftRequestIn : CFBGiftRequest
	{
		public FBGiftRequestIn() : base(null, new List<string>())
		{
		}

		protected override void readImpl(BinaryReader @in)
		{
			int n = @in.ReadInt32();
			for (int i = 0; i < n; i++)
				to.Add(readStringASCII(@in));
			itemType = @in.ReadInt32();
			uniqueTrackingTag = readStringASCII(@in);
			selectAll = readBoolean(@in);
		}
	}

	/// C_FB_ACCEPT_GIFT_REQUEST as the client writes it.
	public class FBAcceptGiftRequestIn : CFBAcceptGiftRequest
	{
		protected override void readImpl(BinaryReader @in)
		{
			from = readStringASCII(@in);
			sendInReturn = readBoolean(@in);
			uniqueTrackingTag = readStringASCII(@in);
			itemType = @in.ReadInt32();
		}
	}

	public partial class Session
	{
		/// Per recipient's Facebook id: the senders' Facebook ids of the gifts not yet accepted.
		private static readonly Dictionary<string, List<string>> fbGifts = new Dictionary<string, List<string>>();
		/// Per account: the Facebook ids sent to, with the hour (since 1970) and the item type.
		private static readonly Dictionary<int, List<Tuple<string, int, int>>> fbSent = new Dictionary<int, List<Tuple<string, int, int>>>();

		private void FBGiftRequest(FBGiftRequestIn m)
		{
			if (Account == null || Account.FacebookId == null)
				return;
			int hour = (int) (DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 3600000);
			lock (fbGifts)
			{
				List<Tuple<string, int, int>> sent;
				if (!fbSent.TryGetValue(Account.Id, out sent))
					fbSent[Account.Id] = sent = new List<Tuple<string, int, int>>();
				foreach (string to in m.to)
				{
					sent.RemoveAll(t => t.Item1 == to);
					sent.Add(Tuple.Create(to, hour, m.itemType));
					KeepFBGift(Account.FacebookId, to);
				}
			}
			SendFBGiftHistory();
		}

		private static void KeepFBGift(string from, string to)
		{
			List<string> senders;
			if (!fbGifts.TryGetValue(to, out senders))
				fbGifts[to] = senders = new List<string>();
			senders.Add(from);
		}

		private void FBAcceptGiftRequest(FBAcceptGiftRequestIn m)
		{
			if (Account == null || Account.FacebookId == null)
				return;
			lock (fbGifts)
			{
				List<string> senders;
				if (!fbGifts.TryGetValue(Account.FacebookId, out senders) || !senders.Remove(m.from))
					return;
				if (m.sendInReturn)
					KeepFBGift(Account.FacebookId, m.from);
			}
			string amount;
			Settings.For(GameId).TryGetValue("FACEBOOK_SEND_GIFT_AMOUNT", out amount);
			Account.Balance += long.Parse(amount ?? "0") * 10000;
			Program.Log("facebook gift from " + m.from + " to " + Account.Name + ": " + amount + " coins");
			SendBalance();
		}

		/// S_FB_GIFT_REQUEST (version 1): the Facebook ids sent to, their hours and item types.
		private void SendFBGiftHistory()
		{
			if (Account.FacebookId == null)
				return;
			var sent = new List<Tuple<string, int, int>>();
			lock (fbGifts)
				if (fbSent.ContainsKey(Account.Id))
					sent.AddRange(fbSent[Account.Id]);
			Send(Versioned(new RawMsg((short) Protocol.S_FB_GIFT_REQUEST, w =>
			{
				w.Write(sent.Count);
				foreach (Tuple<string, int, int> t in sent)
					Msg.writeStringASCII(w, t.Item1);
				foreach (Func<Tuple<string, int, int>, int> f in new Func<Tuple<string, int, int>, int>[] { t => t.Item2, t => t.Item3 })
				{
					w.Write(sent.Count);
					foreach (Tuple<string, int, int> t in sent)
						w.Write(f(t));
				}
			}), 1));
		}
	}
}
