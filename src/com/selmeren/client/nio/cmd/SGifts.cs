/*
 * Decodes a gift notice made of three count-prefixed lists: generic gifts, daily gifts and
 * daily-gift errors, each element read field by field in a fixed order. The nested DailyGift,
 * DailyGiftError, GenericGift, ErrorVarValue and TimedGift classes hold the decoded values, and
 * toStringImpl walks the same structures for logging. readImpl does not touch timedGift;
 * setTimedGift assigns it. setDailyGift and setDailyGiftError each wrap one value in a one-element
 * list and clear the other list, and the matching getters read element 0.
 */
using com.selmeren.client.nio.cmd.support;
using com.selmeren.nio;
using com.selmeren.util.support;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace com.selmeren.client.nio.cmd
{
	public sealed class SGifts : Msg
	{
		public List<GenericGift> genericGifts;
		public List<DailyGift> dailyGift;
		public List<DailyGiftError> dailyGiftError;
		public TimedGift timedGift;
		/// <summary>
		/// Only genericGifts starts as an empty list; dailyGift, dailyGiftError and timedGift start
		/// null and print as null until something fills them.
		/// </summary>
		public SGifts() : base(207)
		{
			genericGifts = new List<GenericGift>();
		}
		protected internal override void toStringImpl(StringBuilder @out)
		{
			@out.Append(",genericGifts=");
			if (genericGifts == null)
			{
				@out.Append("null");
			}
			else
			{
				@out.Append('{');
				// Iterates a copy of the list, and every generic gift, the last one included, is
				// followed by a comma, so two gifts print as {[...],[...],}.
				foreach (GenericGift g in new List<GenericGift>(genericGifts))
				{
					@out.Append('[');
					@out.Append("type=");
					@out.Append(g.type);
					@out.Append(",given=");
					@out.Append(g.given);
					@out.Append(",playerBalance=");
					@out.Append(g.playerBalance);
					@out.Append(",credits=");
					@out.Append(g.credits);
					@out.Append(",headerImage=");
					@out.Append(g.headerImage);
					@out.Append(",giftImage=");
					@out.Append(g.giftImage);
					@out.Append(",headerText=");
					@out.Append(g.headerText);
					@out.Append(",giftName=");
					@out.Append(g.giftName);
					@out.Append(",bodyText=");
					@out.Append(g.bodyText);
					@out.Append(",priority=");
					@out.Append(g.priority);
					@out.Append(']');
					@out.Append(',');
				}
				@out.Append('}');
			}
			@out.Append(",dailyGift=");
			if (dailyGift == null)
			{
				@out.Append("null");
			}
			else
			{
				@out.Append('{');
				// Daily gifts get a comma only between entries, so two entries print as
				// {[...],[...]}.
				int dailyGift__size = dailyGift.Count;
				for (int dailyGift__i = 0; dailyGift__i < dailyGift__size; dailyGift__i++)
				{
					@out.Append('[');
					@out.Append("missedDailyGifts=");
					@out.Append(dailyGift[dailyGift__i].missedDailyGifts);
					@out.Append(",playerBalance=");
					@out.Append(dailyGift[dailyGift__i].playerBalance);
					@out.Append(",credits=");
					@out.Append(dailyGift[dailyGift__i].credits);
					@out.Append(",bonusCredits=");
					@out.Append(dailyGift[dailyGift__i].bonusCredits);
					@out.Append(",bonusMultiplier=");
					@out.Append(dailyGift[dailyGift__i].bonusMultiplier);
					@out.Append(",bonusReason=");
					// ToString on the enum prints the member name, such as none, rather than its
					// number.
					@out.Append(dailyGift[dailyGift__i].bonusReason.ToString());
					@out.Append(",visitedDays=");
					@out.Append(dailyGift[dailyGift__i].visitedDays);
					@out.Append(",firstSlotDay=");
					@out.Append(dailyGift[dailyGift__i].firstSlotDay);
					@out.Append(",totalBonusDay=");
					// The bonus-day array is summarized by its length only, so seven days print as
					// {length:7}.
					if (dailyGift[dailyGift__i].totalBonusDay == null)
					{
						@out.Append("null");
					}
					else
					{
						@out.Append('{');
						@out.Append("length:");
						@out.Append(dailyGift[dailyGift__i].totalBonusDay.Length);
						@out.Append('}');
					}
					@out.Append(']');
					if (dailyGift__i + 1 < dailyGift__size)
					{
						@out.Append(',');
					}
				}
				@out.Append('}');
			}
			@out.Append(",dailyGiftError=");
			if (dailyGiftError == null)
			{
				@out.Append("null");
			}
			else
			{
				@out.Append('{');
				int dailyGiftError__size = dailyGiftError.Count;
				for (int dailyGiftError__i = 0; dailyGiftError__i < dailyGiftError__size; dailyGiftError__i++)
				{
					@out.Append('[');
					@out.Append("errorLangId=");
					@out.Append(dailyGiftError[dailyGiftError__i].errorLangId);
					@out.Append(",errorVars=");
					if (dailyGiftError[dailyGiftError__i].errorVars == null)
					{
						@out.Append("null");
					}
					else
					{
						@out.Append('{');
						// Error variables print as key:[value=...,isLangId=...] with a comma after
						// every pair, iterating a snapshot of the keys and fetching each value by
						// key.
						foreach (string errorVars__key in new List<string>(dailyGiftError[dailyGiftError__i].errorVars.Keys))
						{
							ErrorVarValue errorVars__value = dailyGiftError[dailyGiftError__i].errorVars.Get(errorVars__key);
							@out.Append(errorVars__key);
							@out.Append(':');
							@out.Append('[');
							@out.Append("value=");
							@out.Append(errorVars__value.value);
							@out.Append(",isLangId=");
							@out.Append(errorVars__value.isLangId);
							@out.Append(']');
							@out.Append(',');
						}
						@out.Append('}');
					}
					@out.Append(']');
					if (dailyGiftError__i + 1 < dailyGiftError__size)
					{
						@out.Append(',');
					}
				}
				@out.Append('}');
			}
			@out.Append(",timedGift=");
			if (timedGift == null)
			{
				@out.Append("null");
			}
			else
			{
				@out.Append('{');
				@out.Append("playerBalance=");
				@out.Append(timedGift.playerBalance);
				@out.Append(",credits=");
				@out.Append(timedGift.credits);
				@out.Append(",bonusCredits=");
				@out.Append(timedGift.bonusCredits);
				@out.Append(",bonusMultiplier=");
				@out.Append(timedGift.bonusMultiplier);
				@out.Append(",bonusReason=");
				@out.Append(timedGift.bonusReason.ToString());
				@out.Append(",visitedDays=");
				@out.Append(timedGift.visitedDays);
				@out.Append(",frequencyMultiplier=");
				@out.Append(timedGift.frequencyMultiplier);
				@out.Append(",firstSlotDay=");
				@out.Append(timedGift.firstSlotDay);
				@out.Append(",totalDayPercentage=");
				if (timedGift.totalDayPercentage == null)
				{
					@out.Append("null");
				}
				else
				{
					@out.Append(timedGift.totalDayPercentage);
				}
				@out.Append('}');
			}
		}
		protected internal override void readImpl(System.IO.BinaryReader @in)
		{
			// Every collection here uses a 32-bit count prefix where a negative value means null
			// and 0 means an empty list; for example, -1 leaves genericGifts null, while 3 reads
			// three gifts back to back.
			int genericGifts__size = @in.ReadInt32();
			if (genericGifts__size < 0)
			{
				this.genericGifts = null;
			}
			else
			{
				this.genericGifts = new List<GenericGift>();
				for (int genericGifts__i = 0; genericGifts__i < genericGifts__size; genericGifts__i++)
				{
					// Generic gift fields follow this exact order: type, given, playerBalance,
					// credits, the five text fields, then priority; priority is read here although
					// the constructor takes no parameter for it.
					GenericGift genericGifts__value = new GenericGift();
					genericGifts__value.type = Msg.readString(@in);
					genericGifts__value.given = Msg.readBoolean(@in);
					genericGifts__value.playerBalance = @in.ReadInt64();
					genericGifts__value.credits = @in.ReadInt64();
					genericGifts__value.headerImage = Msg.readString(@in);
					genericGifts__value.giftImage = Msg.readString(@in);
					genericGifts__value.headerText = Msg.readString(@in);
					genericGifts__value.giftName = Msg.readString(@in);
					genericGifts__value.bodyText = Msg.readString(@in);
					genericGifts__value.priority = @in.ReadInt32();
					genericGifts.Add(genericGifts__value);
				}
			}
			int dailyGift__size = @in.ReadInt32();
			if (dailyGift__size < 0)
			{
				this.dailyGift = null;
			}
			else
			{
				this.dailyGift = new List<DailyGift>();
				for (int dailyGift__i = 0; dailyGift__i < dailyGift__size; dailyGift__i++)
				{
					// The new element is appended before its fields are set; indexing by
					// dailyGift__i works because the list starts empty, so element i is always the
					// one just added.
					this.dailyGift.Add(new DailyGift());
					this.dailyGift[dailyGift__i].missedDailyGifts = @in.ReadInt32();
					this.dailyGift[dailyGift__i].playerBalance = @in.ReadInt64();
					this.dailyGift[dailyGift__i].credits = @in.ReadInt64();
					this.dailyGift[dailyGift__i].bonusCredits = @in.ReadInt64();
					// bonusMultiplier is a 32-bit float on the wire, while the three amounts
					// before it are 64-bit integers.
					this.dailyGift[dailyGift__i].bonusMultiplier = @in.ReadSingle();
					// The reason arrives as an ASCII name and Enum.Parse turns it into
					// SGiftBonusReason; a name that matches no member throws and stops the read
					// part-way.
					this.dailyGift[dailyGift__i].bonusReason = (SGiftBonusReason)Enum.Parse(typeof(SGiftBonusReason), Msg.readStringASCII(@in));
					this.dailyGift[dailyGift__i].visitedDays = @in.ReadInt32();
					this.dailyGift[dailyGift__i].firstSlotDay = @in.ReadInt32();
					// totalBonusDay has its own count prefix with the same negative-means-null
					// rule; its integers are gathered in a list and then copied to an array.
					int totalBonusDay__size = @in.ReadInt32();
					if (totalBonusDay__size < 0)
					{
						this.dailyGift[dailyGift__i].totalBonusDay = null;
					}
					else
					{
						List<int> totalBonusDay__values = new List<int>();
						for (int totalBonusDay__i = 0; totalBonusDay__i < totalBonusDay__size; totalBonusDay__i++)
						{
							totalBonusDay__values.Add(@in.ReadInt32());
						}
						this.dailyGift[dailyGift__i].totalBonusDay = totalBonusDay__values.ToArray();
					}
				}
			}
			int dailyGiftError__size = @in.ReadInt32();
			if (dailyGiftError__size < 0)
			{
				this.dailyGiftError = null;
			}
			else
			{
				this.dailyGiftError = new List<DailyGiftError>();
				for (int dailyGiftError__i = 0; dailyGiftError__i < dailyGiftError__size; dailyGiftError__i++)
				{
					this.dailyGiftError.Add(new DailyGiftError());
					this.dailyGiftError[dailyGiftError__i].errorLangId = @in.ReadInt32();
					// errorVars is a count-prefixed map of string keys to ErrorVarValue; each pair
					// is the key, then the value text, then the isLangId flag.
					int errorVars__size = @in.ReadInt32();
					if (errorVars__size < 0)
					{
						this.dailyGiftError[dailyGiftError__i].errorVars = null;
					}
					else
					{
						this.dailyGiftError[dailyGiftError__i].errorVars = new Dictionary<string, ErrorVarValue>();
						for (int errorVars__m = 0; errorVars__m < errorVars__size; errorVars__m++)
						{
							string errorVars__key = Msg.readString(@in);
							ErrorVarValue errorVars__value = new ErrorVarValue();
							errorVars__value.value = Msg.readString(@in);
							errorVars__value.isLangId = Msg.readBoolean(@in);
							this.dailyGiftError[dailyGiftError__i].errorVars.Put(errorVars__key, errorVars__value);
						}
					}
				}
			}
		}
		/// <summary>
		/// Enum-like class with three static singletons, none, vip and basevip, created in the
		/// static constructor and each paired with the same-numbered __Enum member.
		/// </summary>
		public class BonusReason : JavaEnum
		{
			static BonusReason()
			{
				none = new SGifts.BonusReason("none", 0);
				vip = new SGifts.BonusReason("vip", 1);
				basevip = new SGifts.BonusReason("basevip", 2);
			}
			public new enum __Enum
			{
				none = 0,
				vip = 1,
				basevip = 2
			}
			public static BonusReason none;
			public static BonusReason vip;
			public static BonusReason basevip;
			private BonusReason(string str, int i) : base(str, i)
			{
				GC.KeepAlive(this);
			}
			/// <summary>
			/// Parses the name into __Enum and maps it to a singleton; an unknown name makes
			/// Enum.Parse throw, while a numeric string such as 5 parses to an undefined value and
			/// yields null.
			/// </summary>
			public new static BonusReason valueOf(string name)
			{
				return BonusReason.valueOf((BonusReason.__Enum)Enum.Parse(typeof(BonusReason.__Enum), name));
			}
			/// <summary>
			/// Any __Enum value outside the three cases falls through to null.
			/// </summary>
			public static BonusReason valueOf(BonusReason.__Enum @enum)
			{
				switch (@enum) {
				case BonusReason.__Enum.none:
					return BonusReason.none;
				case BonusReason.__Enum.vip:
					return BonusReason.vip;
				case BonusReason.__Enum.basevip:
					return BonusReason.basevip;
				}
				return null;
			}
		}
		[com.selmeren.nio.Serializable]
		public class DailyGift
		{
			public int missedDailyGifts;
			public long playerBalance;
			public long credits;
			public long bonusCredits;
			public float bonusMultiplier;
			public SGiftBonusReason bonusReason;
			public int visitedDays;
			public int firstSlotDay;
			public int[] totalBonusDay;
			public float frequencyMultiplier;
			public int[] totalDayPercentage;
			/// <summary>
			/// Passing SGiftBonusReason.NULL sends the constructor down its fallback branch, so a
			/// default instance has reason none, bonus credits 0 and multiplier 1 rather than 0.
			/// </summary>
			public DailyGift() : this(0, 0, 0, 0.0f, SGiftBonusReason.NULL, 0)
			{
			}
			public DailyGift(long playerBalance, long credits, long bonusCredits, float bonusMultiplier, SGiftBonusReason bonusReason, int missedDailyGifts)
			{
				this.playerBalance = playerBalance;
				this.credits = credits;
				// A NULL reason discards the supplied bonus values: new DailyGift(100, 50, 20, 2f,
				// SGiftBonusReason.NULL, 0) keeps balance 100 and credits 50 but stores bonus 0,
				// multiplier 1 and reason none.
				if (bonusReason != SGiftBonusReason.NULL)
				{
					this.bonusReason = bonusReason;
					this.bonusCredits = bonusCredits;
					this.bonusMultiplier = bonusMultiplier;
				}
				else
				{
					this.bonusReason = SGiftBonusReason.none;
					this.bonusCredits = 0;
					this.bonusMultiplier = 1;
				}
				this.missedDailyGifts = missedDailyGifts;
			}
		}
		[com.selmeren.nio.Serializable]
		public class DailyGiftError
		{
			public int errorLangId;
			[MapType(KeyType = typeof(string), ValueType = typeof(ErrorVarValue))]
			[Printable]
			public Dictionary<string, ErrorVarValue> errorVars;
			public DailyGiftError() : this(0)
			{
			}
			public DailyGiftError(int errorLangId)
			{
				// errorVars starts as an empty map so addErrorVar can insert without a null check;
				// readImpl may still replace it with null.
				this.errorVars = new Dictionary<string, ErrorVarValue>();
				this.errorLangId = errorLangId;
			}
			public void addErrorVar(string key, string value, bool isLangId)
			{
				// The indexer overwrites any existing entry with the same key, so the last value
				// added for a key wins.
				errorVars[key] = new ErrorVarValue(value, isLangId);
			}
		}
		[com.selmeren.nio.Serializable]
		public class GenericGift
		{
			public string type;
			public bool given;
			public long playerBalance;
			public long credits;
			public string headerImage;
			public string giftImage;
			public string headerText;
			public string giftName;
			public string bodyText;
			public int priority;
			/// <summary>
			/// Text fields default to null and amounts to 0, and priority stays 0 because the
			/// constructor does not take it.
			/// </summary>
			public GenericGift() : this(null, false, 0, 0, null, null, null, null, null)
			{
			}
			public GenericGift(string type, bool given, long playerBalance, long credits, string headerImage, string giftImage, string headerText, string giftName, string bodyText)
			{
				this.type = type;
				this.given = given;
				this.playerBalance = playerBalance;
				this.credits = credits;
				this.headerImage = headerImage;
				this.giftImage = giftImage;
				this.headerText = headerText;
				this.giftName = giftName;
				this.bodyText = bodyText;
			}
		}
		[com.selmeren.nio.Serializable]
		public class ErrorVarValue
		{
			public string value;
			public bool isLangId;
			public ErrorVarValue() : this(null, false)
			{
			}
			public ErrorVarValue(string value, bool isLangId)
			{
				this.value = value;
				this.isLangId = isLangId;
			}
		}
		/// <summary>
		/// Like DailyGift without the missed-gift count, and with the same NULL-reason fallback in
		/// its constructor.
		/// </summary>
		public class TimedGift
		{
			public long playerBalance;
			public long credits;
			public long bonusCredits;
			public float bonusMultiplier;
			public SGiftBonusReason bonusReason;
			public int visitedDays;
			public int firstSlotDay;
			public float frequencyMultiplier;
			public int[] totalDayPercentage;
			public TimedGift() : this(0, 0, 0, 0.0f, SGiftBonusReason.NULL)
			{
			}
			public TimedGift(long playerBalance, long credits, long bonusCredits, float bonusMultiplier, SGiftBonusReason bonusReason)
			{
				this.playerBalance = playerBalance;
				this.credits = credits;
				// Same rule as DailyGift: a NULL reason becomes none with bonus 0 and multiplier
				// 1, ignoring the supplied bonus values.
				if (bonusReason != SGiftBonusReason.NULL)
				{
					this.bonusReason = bonusReason;
					this.bonusCredits = bonusCredits;
					this.bonusMultiplier = bonusMultiplier;
				}
				else
				{
					this.bonusReason = SGiftBonusReason.none;
					this.bonusCredits = 0;
					this.bonusMultiplier = 1;
				}
			}
		}
		public void setTimedGift(TimedGift g)
		{
			timedGift = g;
		}
		/// <summary>
		/// Replaces the daily list with a one-element list and clears dailyGiftError, so through
		/// these setters at most one of the two is set.
		/// </summary>
		public void setDailyGift(DailyGift g)
		{
			this.dailyGift = new List<DailyGift>() { g };
			dailyGiftError = null;
		}
		public DailyGift getDailyGift()
		{
			// Returns only the first element; a non-null list must hold at least one entry, as
			// setDailyGift ensures.
			return dailyGift == null ? null : dailyGift[0];
		}
		public DailyGiftError getDailyGiftError()
		{
			// Same first-element rule as getDailyGift.
			return dailyGiftError == null ? null : dailyGiftError[0];
		}
		public void setDailyGiftError(DailyGiftError e)
		{
			// Mirror of setDailyGift: wraps the error in a one-element list and clears dailyGift.
			this.dailyGiftError = new List<DailyGiftError>() { e };
			dailyGift = null;
		}
	}
}
