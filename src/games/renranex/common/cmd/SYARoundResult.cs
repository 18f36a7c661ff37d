/*
 * Extends SRoundResult with a next-round delay, a map of YAResultEntry keyed by string, and a
 * jackpot balance. readImpl decodes these after the base fields, toStringImpl prints them after
 * the base text, and transform changes the inherited id.
 */
using System.Collections.Generic;
using games.renranex.common;
using com.selmeren.nio;
using com.selmeren.client.nio.cmd;
using System.Text;
using System.IO;
using com.selmeren.util.support;
namespace games.renranex.common.cmd
{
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
		/// gsid is cast to int before it reaches the base, so only its low 32 bits pass: 4294967297
		/// becomes 1.
		/// </summary>
		public SYARoundResult(int nextRoundDelay, long balanceJackpot, long roundId, bool bankDisconnected, long gsid, long pot) : base(roundId, true, bankDisconnected, (int) gsid, pot, false, false)
		{
			this.nextRoundDelay = nextRoundDelay;
			this.balanceJackpot = balanceJackpot;
			this.roundId = roundId;
		}
		
		override protected internal void  toStringImpl(System.Text.StringBuilder @out)
		{
			base.toStringImpl(@out);
			@out.Append(",nextRoundDelay=");
			@out.Append(nextRoundDelay);
			@out.Append(",entryHash=");
			// A null map prints as "null"; a negative count in readImpl produces one.
			if (entryHash == null)
			{
				@out.Append("null");
			}
			else
			{
				@out.Append('{');
				// Every entry is followed by a comma, the last one too, for example
				// "{p1:[name=p1,scores=12,...],}".
				foreach (string name in entryHash.Keys)
				{
					YAResultEntry entry = entryHash.Get(name);
					@out.Append(name);
					@out.Append(':');
					@out.Append('[');
					@out.Append("name=");
					@out.Append(entry.name);
					@out.Append(",scores=");
					@out.Append(entry.scores);
					@out.Append(",renraNexs=");
					@out.Append(entry.renraNexs);
					@out.Append(",time=");
					@out.Append(entry.time);
					@out.Append(",totalTopPoints=");
					@out.Append(entry.totalTopPoints);
					@out.Append(",totalBottomPoints=");
					@out.Append(entry.totalBottomPoints);
					@out.Append(']');
					@out.Append(',');
				}
				@out.Append('}');
			}
			@out.Append(",balanceJackpot=");
			@out.Append(balanceJackpot);
		}
		
		override protected internal void  readImpl(System.IO.BinaryReader @in)
		{
			base.readImpl(@in);
			nextRoundDelay = @in.ReadInt32();
            int entryCount = @in.ReadInt32();
			// A negative count decodes as a null map, and zero gives an empty map.
			if (entryCount < 0)
			{
				entryHash = null;
			}
			else
			{
				entryHash = new System.Collections.Generic.Dictionary<string, YAResultEntry>(entryCount);
				for (int i = 0; i < entryCount; i++)
				{
					// The key is read before the entry's own name, so the two can differ. Five
					// 16-bit values follow, in field order.
					string playerName = Msg.readString(@in);
					YAResultEntry entry = new YAResultEntry();
					entry.name = Msg.readString(@in);
					entry.scores = @in.ReadInt16();
					entry.renraNexs = @in.ReadInt16();
					entry.time = @in.ReadInt16();
					entry.totalTopPoints = @in.ReadInt16();
					entry.totalBottomPoints = @in.ReadInt16();
					entryHash.Put(playerName, entry);
				}
			}
			// The jackpot is read last, after all the entries.
			balanceJackpot = @in.ReadInt64();
		}

		public void  transform()
		{
			// Only id changes, to 281.
			id = 281;
		}
	}
}
