/*
 * Carries one player's own round outcome: experience gained, bonuses, place, a map of stat changes
 * and a list of dropped item ids. readImpl fills the three integers and then two length-prefixed
 * collections, where a negative length leaves the collection null. toStringImpl logs only the
 * sizes of the collections, not their contents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using com.selmeren.nio;
using com.selmeren.util.support;

namespace com.selmeren.client.nio.cmd
{
    public class SPersonalRoundResultMsg : Msg
	{
		public int gainExp;
		public int bonuses;
		public int place;

		/// <summary>
		/// Starts as an empty map so a locally built message has one to fill; readImpl replaces it,
		/// or sets it to null.
		/// </summary>
		[Printable, MapType(KeyType = typeof(int), ValueType = typeof(int))]
		public Dictionary<int, int> statChanges = new Dictionary<int, int>();
		public List<int> drop;

		/// <summary>
		/// The parameterless form sets place to 0, while the two-argument form sets it to -1: new
		/// SPersonalRoundResultMsg(10, 2) has place -1.
		/// </summary>
		public SPersonalRoundResultMsg():this(0, 0, 0)
		{

		}

		public SPersonalRoundResultMsg(int gainExp, int bonuses):this(gainExp, bonuses, -1)
		{

		}

		public SPersonalRoundResultMsg(int gainExp, int bonuses, int place):base(187)
		{
			this.gainExp = gainExp;
			this.bonuses = bonuses;
			this.place = place;
        }

		override protected internal void toStringImpl(StringBuilder @out)
		{
			@out.Append(",gainExp=");
			@out.Append(gainExp);
			@out.Append(",bonuses=");
			@out.Append(bonuses);
			@out.Append(",place=");
			@out.Append(place);
			@out.Append(",statChanges=");
			if (statChanges == null)
			{
				@out.Append("null");
			}
			else
			{
				@out.Append('{');@out.Append("length:");
				@out.Append(statChanges.Count);
				@out.Append('}');
			}
			@out.Append(",drop=");
			if (drop == null)
			{
				@out.Append("null");
			}
			else
			{
				@out.Append('{');@out.Append("length:");
				@out.Append(drop.Count);
				@out.Append('}');
			}
        }

		override protected internal void readImpl(BinaryReader @in)
		{
			gainExp = @in.ReadInt32();
			bonuses = @in.ReadInt32();
			place = @in.ReadInt32();
			// A length of 0 gives an empty map; a negative length gives null and no pairs follow.
			int len = @in.ReadInt32();
			if (len < 0)
			{
				statChanges = null;
			}
			else
			{
				statChanges = new Dictionary<int,int>(len);
				for (int i = 0; i < len; i++)
				{
					int key = @in.ReadInt32();
					int value = @in.ReadInt32();
					statChanges.Put(key, value);
				}
			}
			// The drop list uses its own length prefix with the same rule: negative means null,
			// otherwise that many 32-bit ids.
			len = @in.ReadInt32();
			if (len < 0)
			{
				drop = null;
            }
			else
			{
				drop = new List<int>(len);
				for (int i = 0; i < len; i++)
				{
					drop.Add(@in.ReadInt32());
				}
			}
        }
	}
}
