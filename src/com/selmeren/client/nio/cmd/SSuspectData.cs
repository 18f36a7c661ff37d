/*
 * Carries moderation data about a suspect: name, last IP, a registration value and a list of Ban
 * records. readImpl reads the three scalars, then a count and that many Ban records field by
 * field. toStringImpl logs the bans only by count.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
	public class SSuspectData : Msg
	{
		public string name;
		public string lastIp;
		public long regdate;

		[CollectionType(Type = typeof(Ban))]
		public LinkedList<Ban> bans;

		public SSuspectData() : this(null)
		{

		}

		/// <summary>
		/// Starts with an empty ban list; readImpl replaces it or sets it to null.
		/// </summary>
		public SSuspectData(string name) : base(230)
		{
			this.name = name;
			bans = new LinkedList<Ban>();
        }

		override protected internal void toStringImpl(StringBuilder @out)
		{
			@out.Append(",name=");
			@out.Append(name);
			@out.Append(",lastIp=");
			@out.Append(lastIp);
			@out.Append(",regdate=");
			@out.Append(regdate);
			@out.Append(",bans=");
			if (bans == null)
			{
				@out.Append("null");
			}
			else
			{
				@out.Append('{');@out.Append("size:");
				@out.Append(bans.Count);
				@out.Append('}');
			}
        }

		override protected internal void readImpl(BinaryReader @in)
		{
			name = readString(@in);
			lastIp = readString(@in);
			regdate = @in.ReadInt64();
            int len = @in.ReadInt32();
			// A negative count gives null; otherwise exactly that many Ban records follow, kept in
			// stream order.
			if (len < 0)
			{
				bans = null;
			}
			else
			{
				bans = new LinkedList<Ban>();
				for (int i = 0; i < len; i++)
				{
					Ban o = new Ban();
					// Ban field order on the stream: type, ip flag, reason, name, start, duration;
					// it must match the sender.
					o.type = readString(@in);
					o.ip = readBoolean(@in);
					o.reason = readString(@in);
					o.name = readString(@in);
					o.startDate = @in.ReadInt64();
					o.duration = @in.ReadInt64();
					bans.AddLast(o);
				}
			}
        }

		/// <summary>
		/// One ban entry for a suspect, filled by readImpl or by its full constructor.
		/// </summary>
		[com.selmeren.nio.Serializable]
		public class Ban
		{
			public string type;
			public bool ip;
			public string reason;
			public string name;
			public long startDate;
			public long duration;

			public Ban()
			{
			}

			public Ban(string type, bool ip, string reason, string name, long startDate, long duration)
			{
				this.type = type;
				this.ip = ip;
				this.reason = reason;
				this.name = name;
				this.startDate = startDate;
				this.duration = duration;
			}
		}
	}
}
