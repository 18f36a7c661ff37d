using System.Collections.Generic;
using games.renranex.common;
using com.selmeren.nio;
using com.selmeren.client.nio.cmd;
using System.Text;
using System.IO;
using com.selmeren.util.support;
namespace games.renranex.common.cmd
{
	/// <summary>
	/// Round result that extends SRoundResult with the next-round delay, per-player entries and the
	/// jackpot balance.
	/// </summary>
	sealed public class SYARoundResult : com.selmeren.client.nio.cmd.SRoundResult
	{
		public int nextRoundDelay;
		[MapType(KeyType = (typeof(System.String)), ValueType = (typeof(YAResultEntry)))]
		public System.Collections.Generic.Dictionary<string, YAResultEntry> entryHash = new System.Collections.Generic.Dictionary<string, YAResultEntry>();
		public long balanceJackpot;
		
		public SYARoundResult() : this(0, 0, 0, false, 0, 0)
		{
		}
		
		/// <summary>
		/// gsid is narrowed to int for the base constructor, so values above int range lose their
		/// high bits there. The full roundId is assigned again below.
		/// </summary>
		public SYARoundResult(int nextRoundDelay, long balanceJackpot, long roundId, bool bankDisconnected, long gsid, long pot) : base(roundId, true, bankDisconnected, (int) gsid, pot, false, false)
		{
			this.nextRoundDelay = nextRoundDelay;
			this.balanceJackpot = balanceJackpot;
			this.roundId = roundId;
		}
		
		override protected internal void  toStringImpl(System.Text.StringBuilder out_Renamed)
		{
			base.toStringImpl(out_Renamed);
			out_Renamed.Append(",nextRoundDelay=");
			out_Renamed.Append(nextRoundDelay);
			out_Renamed.Append(",entryHash=");
			// readImpl sets entryHash to null when the count is negative, so null has to be
			// printed here rather than iterated.
			if (entryHash == null)
			{
				out_Renamed.Append("null");
			}
			else
			{
				out_Renamed.Append('{');
				foreach (string name in entryHash.Keys)
				{
					YAResultEntry entry = entryHash.Get(name);
					out_Renamed.Append(name);
					out_Renamed.Append(':');
					out_Renamed.Append('[');
					out_Renamed.Append("name=");
					out_Renamed.Append(entry.name);
					out_Renamed.Append(",scores=");
					out_Renamed.Append(entry.scores);
					out_Renamed.Append(",renraNexs=");
					out_Renamed.Append(entry.renraNexs);
					out_Renamed.Append(",time=");
					out_Renamed.Append(entry.time);
					out_Renamed.Append(",totalTopPoints=");
					out_Renamed.Append(entry.totalTopPoints);
					out_Renamed.Append(",totalBottomPoints=");
					out_Renamed.Append(entry.totalBottomPoints);
					out_Renamed.Append(']');
					out_Renamed.Append(',');
				}
				out_Renamed.Append('}');
			}
			out_Renamed.Append(",balanceJackpot=");
			out_Renamed.Append(balanceJackpot);
		}
		
		override protected internal void  readImpl(System.IO.BinaryReader in_Renamed)
		{
			base.readImpl(in_Renamed);
			nextRoundDelay = in_Renamed.ReadInt32();
            // Negative count means "no table", giving null. Zero gives an empty dictionary. Each
            // entry is a key string, the name string, then five int16 values in field order.
            int entryCount = in_Renamed.ReadInt32();
			if (entryCount < 0)
			{
				entryHash = null;
			}
			else
			{
				entryHash = new System.Collections.Generic.Dictionary<string, YAResultEntry>(entryCount);
				for (int i = 0; i < entryCount; i++)
				{
					string playerName = Msg.readString(in_Renamed);
					YAResultEntry entry = new YAResultEntry();
					entry.name = Msg.readString(in_Renamed);
					entry.scores = in_Renamed.ReadInt16();
					entry.renraNexs = in_Renamed.ReadInt16();
					entry.time = in_Renamed.ReadInt16();
					entry.totalTopPoints = in_Renamed.ReadInt16();
					entry.totalBottomPoints = in_Renamed.ReadInt16();
					// If a key repeats on the wire, the later entry replaces the earlier one.
					entryHash.Put(playerName, entry);
				}
			}
			// The jackpot comes after the entries, so the loop must consume every entry before
			// this read.
			balanceJackpot = in_Renamed.ReadInt64();
		}

		public void  transform()
		{
			id = 281;
		}
	}
}
