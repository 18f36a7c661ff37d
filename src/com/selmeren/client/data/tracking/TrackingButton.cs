/*
 * Defines buttons for tracking, each an immutable pair of a button name and a category string that
 * groups it, such as navigation, friend, chat, credits or card buying. Single buttons are exposed
 * as static readonly instances, while the card and random purchase buttons sit in a list and a
 * dictionary so callers can pick one by position or by count. Readers get the two strings through
 * GetName and GetCategory.
 */
using System;
using System.Collections.Generic;

namespace com.selmeren.client.data.tracking {
	/// <summary>
	/// Equality is not overridden, so two instances built with the same strings are distinct
	/// objects; compare against the static instances by reference or compare GetName results.
	/// </summary>
	public class TrackingButton {
		public static readonly TrackingButton BUTTON_REPORTUSER = new TrackingButton("BUTTON_REPORTUSER", "BUTTON_NAVIGATE");

		public static readonly TrackingButton BUTTON_CONTACT = new TrackingButton("BUTTON_CONTACT", "BUTTON_NAVIGATE");

		public static readonly TrackingButton BUTTON_MOREGAMESHEADER = new TrackingButton("BUTTON_MOREGAMESHEADER", "BUTTON_NAVIGATE");
		
		public static readonly TrackingButton BUTTON_BADGES = new TrackingButton("BUTTON_BADGES", "BUTTON_NAVIGATE");
		
		public static readonly TrackingButton BUTTON_STATISTICS = new TrackingButton("BUTTON_STATISTICS", "BUTTON_NAVIGATE");
		
		public static readonly TrackingButton BUTTON_MARKET = new TrackingButton("BUTTON_MARKET", "BUTTON_NAVIGATE");
		
		public static readonly TrackingButton BUTTON_ROOMSTOP = new TrackingButton("BUTTON_ROOMSTOP", "BUTTON_NAVIGATE");
		
		public static readonly TrackingButton BUTTON_SETTINGS = new TrackingButton("BUTTON_SETTINGS", "BUTTON_NAVIGATE");
		
		public static readonly TrackingButton BUTTON_STATUS = new TrackingButton("BUTTON_STATUS", "BUTTON_NAVIGATE");
		
		public static readonly TrackingButton BUTTON_INVITEFRIENDLIST = new TrackingButton("BUTTON_INVITEFRIENDLIST", "BUTTON_FRIEND");
		
		public static readonly TrackingButton BUTTON_SENDLINE = new TrackingButton("BUTTON_SENDLINE", "BUTTON_CHAT");
		
		public static readonly TrackingButton BUTTON_LANGCHAT = new TrackingButton("BUTTON_LANGCHAT", "BUTTON_CHAT");

		public static readonly TrackingButton BUTTON_SMILIES = new TrackingButton("BUTTON_SMILIES", "BUTTON_CHAT");

		public static readonly TrackingButton BUTTON_DEPOSITTOP = new TrackingButton("BUTTON_DEPOSITTOP", "BUTTON_CREDITS");
		
		public static readonly TrackingButton BUTTON_DEPOSITMIDDLE = new TrackingButton("BUTTON_DEPOSITMIDDLE", "BUTTON_CREDITS");
		
		public static readonly TrackingButton BUTTON_DEPOSITBOTTOM = new TrackingButton("BUTTON_DEPOSITBOTTOM", "BUTTON_CREDITS");
		
		/// <summary>
		/// Fifteen card buttons in order, so card n sits at index n - 1: index 0 is BUTTON_CARD1
		/// and index 14 is BUTTON_CARD15. An index outside 0 to 14 makes the list indexer throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		public static readonly List<TrackingButton> CardButtons = new List<TrackingButton>() {
			new TrackingButton("BUTTON_CARD1", "BUTTON_BUYCARD"),
			new TrackingButton("BUTTON_CARD2", "BUTTON_BUYCARD"),
			new TrackingButton("BUTTON_CARD3", "BUTTON_BUYCARD"),
			new TrackingButton("BUTTON_CARD4", "BUTTON_BUYCARD"),
			new TrackingButton("BUTTON_CARD5", "BUTTON_BUYCARD"),
			new TrackingButton("BUTTON_CARD6", "BUTTON_BUYCARD"),
			new TrackingButton("BUTTON_CARD7", "BUTTON_BUYCARD"),
			new TrackingButton("BUTTON_CARD8", "BUTTON_BUYCARD"),
			new TrackingButton("BUTTON_CARD9", "BUTTON_BUYCARD"),
			new TrackingButton("BUTTON_CARD10", "BUTTON_BUYCARD"),
			new TrackingButton("BUTTON_CARD11", "BUTTON_BUYCARD"),
			new TrackingButton("BUTTON_CARD12", "BUTTON_BUYCARD"),
			new TrackingButton("BUTTON_CARD13", "BUTTON_BUYCARD"),
			new TrackingButton("BUTTON_CARD14", "BUTTON_BUYCARD"),
			new TrackingButton("BUTTON_CARD15", "BUTTON_BUYCARD")
		};
		
		/// <summary>
		/// Keyed by 1, 2, 3, 5, 8 and 13, with key -1 mapping to BUTTON_BUYALL. Any other key, such
		/// as 4, is absent, so the indexer throws KeyNotFoundException while TryGetValue returns
		/// false.
		/// </summary>
		public static readonly Dictionary<int, TrackingButton> RandomButtons = new Dictionary<int, TrackingButton>() {
			{ 1, new TrackingButton("BUTTON_RANDOM1", "BUTTON_BUYCARD") },
			{ 2, new TrackingButton("BUTTON_RANDOM2", "BUTTON_BUYCARD") },
			{ 3, new TrackingButton("BUTTON_RANDOM3", "BUTTON_BUYCARD") },
			{ 5, new TrackingButton("BUTTON_RANDOM5", "BUTTON_BUYCARD") },
			{ 8, new TrackingButton("BUTTON_RANDOM8", "BUTTON_BUYCARD") },
			{ 13,new TrackingButton("BUTTON_RANDOM13", "BUTTON_BUYCARD") },
			{ -1,new TrackingButton("BUTTON_BUYALL", "BUTTON_BUYCARD") }
		};
		
		public static readonly TrackingButton BUTTON_AUTOBUY = new TrackingButton("BUTTON_AUTOBUY", "BUTTON_BUYCARD");
		
		/// <summary>
		/// Set once in the constructor; readonly keeps each instance's name and category fixed.
		/// </summary>
		private readonly String name;
		
		private readonly String category;
		
		/// <summary>
		/// Accepts any strings, null included, without checks.
		/// </summary>
		public TrackingButton(String name, String category)
		{
			this.name = name;
			this.category = category;
		}
		
		public String GetName()
		{
			return this.name;
		}
		
		public String GetCategory()
		{
			return this.category;
		}
	}
}
