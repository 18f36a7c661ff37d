/*
 * Represents a playing card as a suit, a value from 2 to 15, a worth whose order is set by each
 * game, and a pack number. The short string key (suit letter, value letter, pack digit) is built
 * once in the constructor and drives ToString, string equality and wire names. Card2D adds display
 * arrays that can be localized at runtime without touching those keys. Card serialization goes
 * through CardSerializator, which is attached by the attribute.
 */
using System;
using System.Text;

using UnityEngine;

using com.selmeren.client.data;
using com.selmeren.client.data.card.client;
using com.selmeren.nio;
using com.selmeren.util;

namespace com.selmeren.client.data.card {
    [SerializedBy(Serializator = typeof(com.selmeren.client.data.card.CardSerializator))]
    public class Card : IComparable<Card> {
		
        /// <summary>
        /// Ordinals index the ABBR and SUIT_ABBR arrays and go on the wire as ints, so reordering
        /// members breaks both.
        /// </summary>
        public enum Suit {
			SPADES,
			CLUBS,
			DIAMONDS,
			HEARTS,
			BACK,
			NO_TRUMP,
			JOKER_0,
			JOKER_1
        }
        
        protected internal Suit suit;
		protected internal int value;
		/// <summary>
		/// Defaults to value; Equals, GetHashCode and CompareTo ignore it.
		/// </summary>
		protected internal int worth;
		protected internal int pack;

        protected static readonly string ABBR_BACK = "back";
        public static readonly string ABBR_JOKER_0 = "aC";
        public static readonly string ABBR_JOKER_1 = "bC";
		/// <summary>
		/// Indexed by suit ordinal; BACK's entry is the whole word, and no value letter follows it.
		/// </summary>
		public static readonly string[] ABBR = { "s", "c", "d", "h", ABBR_BACK, "n", "a", "b" };
		/// <summary>
		/// Indexed by value: 2 to 9 are digits, 10 is "0", and 15 is the joker "C"; indices 0 and 1
		/// are empty, and values above 15 throw.
		/// </summary>
		public static readonly string[] Abbr = { string.Empty, string.Empty, "2", "3", "4", "5", "6", "7", "8", "9", "0", "J", "Q", "K", "A", "C" };
		public static readonly string[] FULL_CARD_NAME = { string.Empty, string.Empty, "2", "3", "4", "5", "6", "7", "8", "9", "10", "Jack", "Queen", "King", "Ace", "Joker" };
		public static readonly string[] SUIT_ABBR = { "spades", "clubs", "diamonds", "hearts", "none", "no_trump", "_0", "_1" };
		
        /// <summary>
        /// Computed once; later changes to worth don't affect it, and Card exposes no way to change
        /// suit, value or pack.
        /// </summary>
        private readonly string toString;
		
        public Card(Suit suit, int value) : this(suit, value, value) {

		}

		public Card(Suit suit, int value, int worth) : this(suit, value, worth, 0) {

		}

		public Card(Suit suit, int value, int worth, int pack) {
			this.suit = suit;
			this.value = value;
			this.worth = worth;
			this.pack = pack;
			// Hearts ace in pack 0 gives "h" + "A" + "0" = "hA0"; a BACK card in pack 2 gives
			// "back2".
			toString = ABBR[(int)suit] + (suit != Suit.BACK ? Abbr[value] : string.Empty) + pack;
		}

		/// <summary>
		/// Reads only the first two characters, so pack stays 0: "hA1" becomes hearts, value 14,
		/// pack 0. A string shorter than two characters throws.
		/// </summary>
		public Card(string name) {
			this.suit = Suit.SPADES;
			this.value = 2;
			string suitAbbr = name.Substring(0, 1);
			string valueAbbr = name.Substring(1, 1);
			// Walks suits from SPADES and values from 2 until the letters match; a letter found in
			// no table runs past the end of the array and throws.
			while (!suitAbbr.Equals(ABBR[(int)suit])) {
				suit = suit + 1;
			}
			while (!valueAbbr.Equals(Abbr[value])) {
				value++;
			}
			this.worth = value;
			toString = ABBR[(int)suit] + (suit != Suit.BACK ? Abbr[value] : string.Empty) + pack;
		}
		
		/// <summary>
		/// Unlike ToString, leaves out the pack: hearts ace gives "hA", and a joker gives the same
		/// "aC" as ABBR_JOKER_0.
		/// </summary>
		private static string getName(Suit suit, int value) {
			return ABBR[(int)suit] + (suit == Suit.BACK ? string.Empty : Abbr[value]);				
		}

		public Suit getSuit() {
			return suit;
		}

		public int getValue() {
			return value;
		}
		
		public int getPack() {
			return pack;
		}
		
		public virtual string getName() {
			return getName(suit, value);
		}

        /// <summary>
        /// Returns the relative value of a card in a specific game when compared to the other cards in the same game. The returned value cannot be compared with the value in other games.
        /// </summary>
        /// <returns></returns>
		public int getWorth() {
			return worth;
		}
		
		public void setWorth(int worth) {
			this.worth = worth;
		}

		public override bool Equals(object obj) {
			if (obj is string) {
				// A string compares against ToString, pack included, so a card Equals "hA0" but
				// not "hA".
				return ToString().Equals(obj);
			}
			if (!(obj is Card)) {
				return false;
			}
			Card other = (Card) obj;
			// Suit, value and pack must all match; worth is ignored.
			return other.value == this.value && other.suit == this.suit && this.pack == other.pack;
		}

		public override int GetHashCode() {
			int multiv = (int)suit;
			// Hearts (3), ace (14), pack 0 gives 3*31+14 = 107, then 107*31+0 = 3317.
			multiv = 31 * multiv + value;
			multiv = 31 * multiv + pack;
			return multiv;
		}
		
		public string getFullName() {
			return FULL_CARD_NAME[value] + " " + SUIT_ABBR[(int) suit];
		}	
		
		public int CompareTo(Card card) {
			// The suit difference is scaled by 16, and value differences stay within -13 to 13, so
			// suit decides first. Spades ace against clubs 2 gives -16+12 = -4. Pack is ignored,
			// so cards that differ only in pack compare as 0 though Equals is false.
			return ((int)suit - (int)card.suit) * Abbr.Length + (this.value - card.value);
		}
		
		public bool isJoker() {
			// Needs both a joker suit and value 15.
			return (suit == Suit.JOKER_0 || suit == Suit.JOKER_1 )  && value == 15;
		}
		
		public override string ToString() {
			return toString;
		}

    }

    /// <summary>
    /// Adds display text to Card; image and selected are plain public fields left for callers to
    /// fill.
    /// </summary>
    public class Card2D : Card {

		public string image;
		public string selected;

		#region Conversion to Lists, where index corresponds to the card value

		/// <summary>
		/// Static and shared by all cards. They are separate from ABBR and Abbr, so localizing them
		/// never changes ToString, Equals or wire names; 10 shows as "10" here instead of "0".
		/// </summary>
		public static readonly string[] DISPLAY_SUIT_ABBR = { "s", "c", "d", "h", ABBR_BACK, "n", "a", "b" };
		public static readonly string[] DISPLAY_CARD_ABBR = { string.Empty, string.Empty, "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K", "A", "C" };
		public static readonly string[] DISPLAY_CARD_NAME = { string.Empty, string.Empty, "2", "3", "4", "5", "6", "7", "8", "9", "10", "Jack", "Queen", "King", "Ace", "Joker" };
		public static readonly string[] DISPLAY_SUIT_NAME = { "spades", "clubs", "diamonds", "hearts", "none", "no_trump", "_0", "_1" };

		#endregion

		public Card2D(Suit suit, int value) : base(suit, value) {

		}

		public Card2D(Suit suit, int value, int worth, int pack) : base(suit, value, worth, pack) {

		}
		
		public override string getName() {
			// Includes the pack, unlike Card.getName: "hA0" instead of "hA".
			return ToString();
		}
		
		public string getShortDisplayName() {
			return getShortDisplayName(false);
		}
		
		public string getShortDisplayName(bool onlyName) {
			if (onlyName)
				return this.suit != Suit.BACK ? DISPLAY_CARD_ABBR[this.value] : string.Empty;
			
            // Before localization, hearts ace gives "A h"; a BACK card gives " " followed by
            // "back".
            return (suit != Suit.BACK ? DISPLAY_CARD_ABBR[value] : string.Empty) + " " + DISPLAY_SUIT_ABBR[(int)suit];
        }
		
		public string getFullDisplayName() {
			return getFullDisplayName(false);
		}
		
		public string getFullDisplayName(bool onlyName) {
			if (onlyName)
				return DISPLAY_CARD_NAME[this.value];
			
            return DISPLAY_CARD_NAME[value] + " " + DISPLAY_SUIT_NAME[(int)suit];
        }

		/// <summary>
		/// Loads the localized card and suit display strings
		/// </summary>
		public static void initstrings()
        {
            //suite strings
            DISPLAY_SUIT_ABBR[0] = Env.GetString(CardKeySet.LB_SPADES_ABBR, DISPLAY_SUIT_ABBR[0]);
            // Each lookup passes the current entry as the fallback, so a missing key keeps the
            // existing text, and a second call keeps what the first stored.
            DISPLAY_SUIT_ABBR[1] = Env.GetString(CardKeySet.LB_CLUBS_ABBR, DISPLAY_SUIT_ABBR[1]);
            DISPLAY_SUIT_ABBR[2] = Env.GetString(CardKeySet.LB_DIAMONDS_ABBR, DISPLAY_SUIT_ABBR[2]);
            DISPLAY_SUIT_ABBR[3] = Env.GetString(CardKeySet.LB_HEARTS_ABBR, DISPLAY_SUIT_ABBR[3]);

            DISPLAY_SUIT_NAME[0] = Env.GetString(CardKeySet.LB_SPADES, DISPLAY_SUIT_NAME[0]);
            DISPLAY_SUIT_NAME[1] = Env.GetString(CardKeySet.LB_CLUBS, DISPLAY_SUIT_NAME[1]);
            DISPLAY_SUIT_NAME[2] = Env.GetString(CardKeySet.LB_DIAMONDS, DISPLAY_SUIT_NAME[2]);
            DISPLAY_SUIT_NAME[3] = Env.GetString(CardKeySet.LB_HEARTS, DISPLAY_SUIT_NAME[3]);

            // Only indices 11 to 15 get localized; 2 to 10 stay as digits.
            DISPLAY_CARD_ABBR[11] = Env.GetString(CardKeySet.LB_CARD_ABBR_JACK, DISPLAY_CARD_ABBR[11]);
            DISPLAY_CARD_ABBR[12] = Env.GetString(CardKeySet.LB_CARD_ABBR_QUEEN, DISPLAY_CARD_ABBR[12]);
            DISPLAY_CARD_ABBR[13] = Env.GetString(CardKeySet.LB_CARD_ABBR_KING, DISPLAY_CARD_ABBR[13]);
            DISPLAY_CARD_ABBR[14] = Env.GetString(CardKeySet.LB_CARD_ABBR_ACE, DISPLAY_CARD_ABBR[14]);
            DISPLAY_CARD_ABBR[15] = Env.GetString(CardKeySet.LB_CARD_ABBR_JOKER, DISPLAY_CARD_ABBR[15]);

            DISPLAY_CARD_NAME[11] = Env.GetString(CardKeySet.LB_CARD_NAME_JACK, DISPLAY_CARD_NAME[11]);
            DISPLAY_CARD_NAME[12] = Env.GetString(CardKeySet.LB_CARD_NAME_QUEEN, DISPLAY_CARD_NAME[12]);
            DISPLAY_CARD_NAME[13] = Env.GetString(CardKeySet.LB_CARD_NAME_KING, DISPLAY_CARD_NAME[13]);
            DISPLAY_CARD_NAME[14] = Env.GetString(CardKeySet.LB_CARD_NAME_ACE, DISPLAY_CARD_NAME[14]);
            DISPLAY_CARD_NAME[15] = Env.GetString(CardKeySet.LB_CARD_NAME_JOKER, DISPLAY_CARD_NAME[15]);
        }

	}
}
