/*
 * Carries a suspect's name and a list of alias names. readImpl reads the name and then a
 * count-prefixed run of strings, and toStringImpl logs only how many aliases there are.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
	public class SSuspectAliases : Msg
	{
		public string suspectName;
		[CollectionType(Type = typeof(string))]
		public LinkedList<string> aliases;

		/// <summary>
		/// Both constructors leave aliases null; only readImpl creates the list.
		/// </summary>
		public SSuspectAliases():this(null)
		{

		}

		public SSuspectAliases(string suspectName):base(229)
		{
			this.suspectName = suspectName;
        }

		override protected internal void toStringImpl(StringBuilder @out)
		{
			@out.Append(",suspectName=");
			@out.Append(suspectName);
			@out.Append(",aliases=");
			if (aliases == null)
			{
				@out.Append("null");
			}
			else
			{
				@out.Append('{');@out.Append("size:");
				@out.Append(aliases.Count);
				@out.Append('}');
			}
        }

		override protected internal void readImpl(BinaryReader @in)
		{
			suspectName = readString(@in);
			int len = @in.ReadInt32();
			// A negative count leaves aliases null; otherwise that many strings follow, added to
			// the end in stream order.
			if (len < 0)
			{
				aliases = null;
			}
			else
			{
				aliases = new LinkedList<string>();
				for (int i = 0; i < len; i++)
				{
					string o = readString(@in);
					aliases.AddLast(o);
				}
			}
        }
	}
}
