/*
 * Describes the result of a round for every player at a table: round id, gsid, pot, money and mode
 * flags, a list of per-player entries and the round time. The constructors all chain into the
 * seven-argument one, which always starts with an empty entry list that the add overloads fill.
 * readImpl replaces every field from the stream, and toStringImpl prints each entry in full.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
	/// <summary>
	/// All players should get that event in table.
	/// </summary>
	public class SRoundResult : Msg
	{
		public long roundId;
		public int gsid;
		public long pot;
		public bool money;
		public bool bankDisconnected;
		public bool competitionMode = false;
		public bool rule80 = false;

		[Printable, CollectionType(Type = typeof(Entry))]
		public List<Entry> players;
		/// <summary>
		/// Read last in readImpl, after the whole players list.
		/// </summary>
		public int roundTime;

		/// <summary>
		/// Personal message should only be sent to source client, not to all players in table.
		/// </summary>
		[NonSerialized]
		public SPersonalRoundResultMsg personalRoundResult;

		public SRoundResult():this(0, false, false)
		{
        }

		/// <summary>
		/// Sets money and bankDisconnected to false and gsid and pot to 0, for rounds without a
		/// pot.
		/// </summary>
		public SRoundResult(long roundId, bool competitionMode, bool rule80):this(roundId, false, false, 0, 0, competitionMode, rule80)
		{
		}

		/// <summary>
		/// Same as the full constructor with money forced to true.
		/// </summary>
		public SRoundResult(long roundId, bool bankDisconnected, int gsid, long pot, bool competitionMode, bool rule80):this(roundId, true, bankDisconnected, gsid, pot, competitionMode, rule80)
		{
		}

		public SRoundResult(long roundId, bool money, bool bankDisconnected, int gsid, long pot, bool competitionMode, bool rule80):base(173)
		{
			this.roundId = roundId;
			this.money = money;
			this.bankDisconnected = bankDisconnected;
			this.gsid = gsid;
			this.pot = pot;
			this.competitionMode = competitionMode;
			this.rule80 = rule80;
			this.players = new List<Entry>();
        }

		override protected internal void toStringImpl(StringBuilder @out)
		{
			@out.Append( ",roundId=");
			@out.Append( roundId);
			@out.Append( ",gsid=");
			@out.Append( gsid);
			@out.Append( ",pot=");
			@out.Append( pot);
			@out.Append( ",money="); 	
			@out.Append( money);
			@out.Append( ",bankDisconnected=");
			@out.Append( bankDisconnected);
			@out.Append( ",competitionMode=");
			@out.Append( competitionMode);
			@out.Append( ",rule80=");
			@out.Append( rule80);
			@out.Append( ",players=");
			if (players == null)
			{
				@out.Append("null");
			}
			else
			{
				// Entries print as bracketed groups separated by commas, for example two entries
				// give {[place=1,...],[place=2,...]}.
				@out.Append('{');int n = players.Count;
				for (int i = 0; i < n; i++)
				{
					Entry l = players[i];
					@out.Append('[');
					@out.Append("place=");
					@out.Append( l.place);
					@out.Append( ",name=");
					@out.Append( l.name);
					@out.Append( ",exp=");
					@out.Append( l.exp);
					@out.Append( ",gainExp=");
					@out.Append( l.gainExp);
					@out.Append( ",bonuses=");
					@out.Append( l.bonuses);
					@out.Append( ",gainMoney="); 	
					@out.Append( l.gainMoney);
					@out.Append( ",left=");
					@out.Append( l.left);
					@out.Append(']');
					if (i+1 < n)
					{
						@out.Append(',');
					}
				}
				@out.Append('}');
			}
			@out.Append(",roundTime=");
			@out.Append(roundTime);
        }

		override protected internal void readImpl(BinaryReader @in)
		{
			roundId = @in.ReadInt64();
			gsid = @in.ReadInt32();
			pot = @in.ReadInt64();
			money = readBoolean(@in);
			bankDisconnected = readBoolean(@in);
			competitionMode = readBoolean(@in);
			rule80 = readBoolean(@in);
			// A negative length leaves players null; otherwise exactly that many entries follow.
			int len = @in.ReadInt32();
			if (len < 0)
			{
				players = null;
			}
			else
			{
				players = new List<Entry>(len);
				for (int i = 0; i < len; i++)
				{
					Entry o = new Entry();
					// Place and gainExp are 16-bit on the stream and in Entry.
					o.place = @in.ReadInt16();
					o.name = readString(@in);
					// Experience is 32 bits when version is 0 or less, otherwise 64 bits.
					o.exp = version <= 0 ? @in.ReadInt32() : @in.ReadInt64();
					o.gainExp = @in.ReadInt16();
					o.bonuses = @in.ReadInt32();
					o.gainMoney = @in.ReadInt64();
					o.left = readBoolean(@in);
					players.Add(o);
				}
			}
			roundTime = @in.ReadInt32();
        }

		/// <summary>
		/// Records an entry with no money gained, storing gainMoney as 0.
		/// </summary>
		public virtual void add(int place, string name, int exp, int gain, int bonuses, bool left)
		{
			// The casts to short keep only the low 16 bits in an unchecked context, so a place or
			// gain outside -32768 to 32767 wraps.
			players.Add(new Entry((short)place, name, exp, (short)gain, bonuses, 0, left));
		}

		public virtual void add(int place, string name, int exp, int gainExp, int bonuses, long gainMoney, bool left)
		{
			players.Add(new Entry((short)place, name, exp, (short)gainExp, bonuses, gainMoney, left));
		}

		/// <summary>
		/// One player's line in the round result; instances sort by place.
		/// </summary>
		[com.selmeren.nio.Serializable]
		public class Entry : IComparable
		{
			public short place;
			public string name;
			public long exp;
			public short gainExp;
			public int bonuses;
			public long gainMoney;
			public bool left;

			public Entry()
			{
			}

			public Entry(short place, string name, long exp, short gainExp, int bonuses, long gainMoney, bool left)
			{
				this.place = place;
				this.name = name;
				this.exp = exp;
				this.gainExp = gainExp;
				this.bonuses = bonuses;
				this.gainMoney = gainMoney;
				this.left = left;
			}

			/// <summary>
			/// Subtracts places as ints, so no overflow occurs with short values: place 1 compared
			/// with place 3 returns -2, so the first sorts ahead. Passing an object that is not an
			/// Entry throws InvalidCastException.
			/// </summary>
			public int CompareTo(object _e)
			{
                Entry e = (Entry)_e;
                return place - e.place;
			}
		}
	}
}
