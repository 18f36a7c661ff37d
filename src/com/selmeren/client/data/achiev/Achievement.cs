/*
 * Holds one achievement as the server describes it. Name, description, images and categories are
 * integer ids that other code resolves into text and textures. A 64-bit set records which games
 * the achievement belongs to, and mutable market fields describe it as a shop item. Three nested
 * Java-style enums convert between wire byte ids and their singleton instances in both directions.
 * Equality and hashing use only id, so dictionaries and list lookups treat two instances with the
 * same id as one achievement.
 */
using UnityEngine;
using System;
using System.Collections;
using com.selmeren.client.data;
using com.selmeren.util.support;
using System.Text;

namespace com.selmeren.client.data.achiev {
	public class Achievement {

		/// <summary>
		/// Not readonly, yet it is the only input to Equals and GetHashCode; changing it while the
		/// object is a key or in a hashed set loses the entry.
		/// </summary>
		public int id;
		public readonly Event @event;
		/// <summary>
		/// name and description are label numbers; Achievements appends them to the
		/// DefaultKeySet.LB_ prefix to look up the text.
		/// </summary>
		public readonly int name;
		public readonly int description;
		public readonly int objective;
		/// <summary>
		/// Whole seconds since the epoch, with 0 meaning no bound; Achievements requires
		/// visibleFrom &lt; now and visibleUntil &gt; now, both strict.
		/// </summary>
		public readonly int visibleFrom;
		public readonly int visibleUntil;
		public readonly int secret;
		public readonly long utime;
		public readonly Status status;
		/// <summary>
		/// Image ids, one per size; Achievements.getAchievImage picks one of these by the requested
		/// size and downloads it under that id.
		/// </summary>
		public readonly int imageSmall;
		public readonly int imageMedium;
		public readonly int imageLarge;
		public readonly int category;
		public readonly int subcategory;

		/// <summary>
		/// Bit n marks membership in game n; BitArray.Get throws for an index outside 0 to 63, so
		/// game ids must stay in that range.
		/// </summary>
		public readonly BitArray games;

		/// <summary>
		/// The market fields are set after construction, so they can change while the object is
		/// stored in Achievements.
		/// </summary>
		public MarketContentType marketContentTyp = MarketContentType.none;
		/// <summary>
		/// -1 marks an achievement not sold in the market;
		/// Achievements.getAchievements(marketCategory, marketSubcategory) treats a value of 0 or
		/// more as listed.
		/// </summary>
		public int marketCategory = -1;
		public int marketSubcategory;
		public int stock;
		public int sold;
		public long price;
		public int startTime;
		public int endTime;
		public int sortField;
		public long salePrice;
		public int saleStart;
		public int saleEnd;

		public Achievement(int id, Event @event, int name, int description, int objective, int visibleFrom, int visibleUntil, int secret, long utime, Status status, int imageSmall, int imageMedium, int imageLarge, int category, int subcategory) {
			this.id = id;
			this.@event = @event;
			this.name = name;
			this.description = description;
			this.objective = objective;
			this.visibleFrom = visibleFrom;
			this.visibleUntil = visibleUntil;
			this.secret = secret;
			this.utime = utime;
			this.status = status;
			this.imageSmall = imageSmall;
			this.imageMedium = imageMedium;
			this.imageLarge = imageLarge;
			this.category = category;
			this.subcategory = subcategory;
			// Every bit starts clear, so the achievement belongs to no game until its creator sets
			// bits.
			this.games = new BitArray(64);
		}

		public override bool Equals(object obj) {
			// Two instances are equal when their ids match, whatever their other fields;
			// List.Contains in Achievements relies on this.
			return obj is Achievement && this.id == ((Achievement) obj).id;
		}

		public override int GetHashCode() {
			// Equal ids give equal hashes, which matches Equals.
			return id;
		}

		public class Progress {
			public int statId;
			public int value;
			public int endValue;
			public bool equalTo;

			public Progress(int statId, int value, int endValue, bool equalTo) {
				this.statId = statId;
				this.value = value;
				this.endValue = endValue;
				this.equalTo = equalTo;
			}
		}

		/// <summary>
		/// Java-style enum: each static instance carries a name and an ordinal, and the wire id
		/// equals the ordinal.
		/// </summary>
		public class Event : JavaEnum {

			public static Event afterround = new Event("afterround", 0);
			public static Event ingamelogin = new Event("ingamelogin", 1);
			public static Event payment = new Event("payment", 2);
			public static Event ingameevent = new Event("ingameevent", 3);

			private Event(string str, int i)
				: base(str, i) {
                GC.KeepAlive(this);
            }

			/// <summary>
			/// Maps a wire byte to an instance: 0 is afterround, 3 is ingameevent; any other value,
			/// including negative bytes such as -1, throws ArgumentException.
			/// </summary>
			public static Event valueOf(sbyte id) {
				int i = id;
				switch (i) {
					case 0:
						return afterround;
					case 1:
						return ingamelogin;
					case 2:
						return payment;
					case 3:
						return ingameevent;
					default:
						// For id 9 the message is "No enum const " followed by the full type name,
						// a dot and 9.
						string str = new StringBuilder().Append("No enum const ").Append(typeof(Event)).Append(".").Append(i).ToString();
						throw new ArgumentException(str);
				}
			}

			/// <summary>
			/// The inverse of valueOf: the wire id is the ordinal; any ordinal outside 0 to 3
			/// yields 255.
			/// </summary>
			public virtual byte getID() {
				switch (this.Ordinal) {
					case 0:
						return (byte) 0;
					case 1:
						return (byte) 1;
					case 2:
						return (byte) 2;
					case 3:
						return (byte) 3;
					default:
						return (byte) 255;
				}
			}

			public enum __Enum : int {
				afterround,
				ingamelogin,
				payment,
				ingameevent
            }
		}

		/// <summary>
		/// Same pattern as Event: the ordinals 0 to 3 double as wire ids.
		/// </summary>
		public class Status : JavaEnum {
			public static Status active = new Status("active", 0);
			public static Status inactive = new Status("inactive", 1);
			public static Status testing = new Status("testing", 2);
			public static Status deleted = new Status("deleted", 3);

			private Status(string str, int i): base(str, i) {
                GC.KeepAlive(this);
            }

			/// <summary>
			/// Only 0 to 3 are accepted; any other byte throws ArgumentException.
			/// </summary>
			public static Status valueOf(sbyte id) {
				int i = id;
				switch (i) {
					case 0:
						return active;
					case 1:
						return inactive;
					case 2:
						return testing;
					case 3:
						return deleted;
					default:
						string str = new StringBuilder().Append("No enum const ").Append(typeof(Status)).Append(".").Append(i).ToString();
						throw new ArgumentException(str);
				}
			}

			/// <summary>
			/// Inverse of valueOf: returns the ordinal as a byte, or 255 for any ordinal outside 0
			/// to 3.
			/// </summary>
			public virtual byte getID() {
				switch (this.Ordinal) {
					case 0:
						return (byte)0;
					case 1:
						return (byte)1;
					case 2:
						return (byte)2;
					case 3:
						return (byte)3;
					default:
						return (byte)255;
				}
			}

			public enum __Enum : int {
				active,
				inactive,
				testing,
				deleted
            }
		}

		/// <summary>
		/// Marks what a market item is; the default for a new Achievement is none.
		/// </summary>
		public class MarketContentType : JavaEnum {
			public static MarketContentType none = new MarketContentType("none", 0);
			public static MarketContentType achievement = new MarketContentType("achievement", 1);
			public static MarketContentType smileypack = new MarketContentType("smileypack", 2);
			public static MarketContentType ingamefeature = new MarketContentType("ingamefeature", 3);

			private MarketContentType(string str, int i): base(str, i) {
                GC.KeepAlive(this);
            }

			public static MarketContentType valueOf(string name) {
				// Enum.Parse is case-sensitive and throws ArgumentException for an unknown name.
				// It also accepts numbers: "2" gives smileypack, while "7" parses to an undefined
				// value and falls to the null branch below.
				return MarketContentType.valueOf((MarketContentType.__Enum)Enum.Parse(typeof(MarketContentType.__Enum), name));
			}

			public static MarketContentType valueOf(MarketContentType.__Enum @enum) {
                switch (@enum) {
                    case MarketContentType.__Enum.achievement:
                        return MarketContentType.achievement;
                    case MarketContentType.__Enum.ingamefeature:
                        return MarketContentType.ingamefeature;
                    case MarketContentType.__Enum.none:
                        return MarketContentType.none;
                    case MarketContentType.__Enum.smileypack:
                        return MarketContentType.smileypack;
                    default:
                        // Reached only for numeric values that no member defines.
                        return null;
                }
			}

			public static MarketContentType valueOf(sbyte id)
            {
                int i = id;
                switch (i)
                {
                    case 0:
                        return MarketContentType.none;
                    case 1:
                        return MarketContentType.achievement;
                    case 2:
                        return MarketContentType.smileypack;
                    case 3:
                        return MarketContentType.ingamefeature;
                    default:
                        // This message uses the short type name, whereas Event and Status use the
                        // full type name.
                        String str = new StringBuilder().Append("No enum const ").Append(typeof(MarketContentType).Name).Append(".").Append(i).ToString();
                        throw new ArgumentException(str);

                }
            }

			/// <summary>
			/// Same convention as Event.getID; an unexpected ordinal becomes 255.
			/// </summary>
			public virtual byte getID() {
				switch (this.Ordinal) {
					case 0:
						return (byte) 0;
					case 1:
						return (byte) 1;
					case 2:
						return (byte) 2;
					case 3:
						return (byte) 3;
					default:
						return (byte) 255;
				}
			}

			/// <summary>
			/// Declared in ordinal order, so the numeric values match the wire ids 0 to 3 that
			/// Enum.Parse can also take.
			/// </summary>
			public enum __Enum : int {
				none,
				achievement,
				smileypack,
				ingamefeature
            }
		}
	}

}
