/*
 * Holds a player's statistics: uid, a new-version flag, a showcase string and a map from integer
 * keys to string values. readImpl reads the scalars and then a size-prefixed map, and toStringImpl
 * logs only the map's size.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
	public class SStatistics : Msg
	{
		public int uid;
		public bool newVersion;
		public string showcase;

		[MapType(KeyType = typeof(int), ValueType = typeof(string))]
		public Dictionary<int, string> stats;

		/// <summary>
		/// The map stays null after construction; only readImpl creates it.
		/// </summary>
		public SStatistics():this(-1, false, null)
		{
		}

		public SStatistics(int uid, bool newVersion, string showcase):base(109)
		{
			this.uid = uid;
			this.newVersion = newVersion;
			this.showcase = showcase;
        }

		override protected internal void toStringImpl(StringBuilder @out)
		{
			@out.Append(",uid=");
			@out.Append(uid);
			@out.Append(",newVersion=");
			@out.Append(newVersion);
			@out.Append(",showcase=");
			@out.Append(showcase);
			@out.Append(",stats=");
			if (stats == null)
			{
				@out.Append("null");
			}
			else 
			{
				@out.Append('{');@out.Append("size:");
				@out.Append(stats.Count);
				@out.Append('}');
			}
        }

		override protected internal void readImpl(BinaryReader @in)
		{
			uid = @in.ReadInt32();
			newVersion = readBoolean(@in);
			showcase = readString(@in);
			int size = @in.ReadInt32();
			// A negative size sets stats to null; zero gives an empty map.
			if (size < 0)
			{
				stats = null;
			}
			else
			{
				stats = new Dictionary<int, string>(size);
				for (int i = 0; i < size; i++)
				{
					int key = @in.ReadInt32();
					string val = readString(@in);
					// Dictionary.Add throws ArgumentException on a repeated key, so a duplicate
					// key stops the read.
					stats.Add(key, val);
				}
			}
        }
	}
}
