/*
 * Decodes a batch of player records into SAddPlayer objects. readImpl reads a count, then for each
 * player a fixed sequence of fields that must match the sender's order exactly. toStringImpl logs
 * only the number of players.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
	public class SPlayerList : Msg
	{
		public List<SAddPlayer> players;

		/// <summary>
		/// Begins with an empty list; readImpl discards it and builds a new one.
		/// </summary>
		public SPlayerList():base(274)
		{
			players = new List<SAddPlayer>();
        }

		override protected internal void readImpl(BinaryReader @in)
		{
			int len = @in.ReadInt32();
			// A negative count means no list at all, so players becomes null and callers must
			// check for it.
			if (len < 0)
			{
				players = null;
			}
			else
			{
				players = new List<SAddPlayer>();
				for (int i = 0; i < len; i++)
				{
                    SAddPlayer o = new SAddPlayer();
					o.uid = @in.ReadInt32();
					o.status = @in.ReadInt32();
					o.name = readString(@in);
					o.rating = @in.ReadInt64();
					o.balance = @in.ReadInt64();
					o.vip = readBoolean(@in);
					o.admin = readBoolean(@in);
					o.employee = readBoolean(@in);
					o.svip = readBoolean(@in);
					o.icon = readString(@in);
					o.guest = readBoolean(@in);
					o.game = @in.ReadInt32();
					// Experience width depends on the message version: 32 bits when version is 0
					// or less, otherwise 64 bits.
					o.exp = version <= 0 ? @in.ReadInt32() : @in.ReadInt64();
					o.personalStatusMsg = readString(@in);
					o.showcase = readString(@in);
					o.avatarVersion = @in.ReadInt32();
					o.energy = @in.ReadInt32();
					o.gems = @in.ReadInt32();
                    o.tokens = @in.ReadInt32();
					players.Add(o);
				}
			}
        }

		override protected internal void toStringImpl(StringBuilder @out)
		{
			@out.Append(",players=");
			if (players == null)
			{
				@out.Append("null");
			}
			else
			{
				@out.Append('{');@out.Append("size:");
				@out.Append(players.Count);
				@out.Append('}');
			}
        }
	}
}
