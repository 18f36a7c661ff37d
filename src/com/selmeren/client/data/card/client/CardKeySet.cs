/*
 * Holds the string keys used to store and look up card-client labels and colours. Each constant's
 * value is exactly its own field name, so a key built from text and the constant compare equal.
 * CardDefaultValues registers defaults under only part of these keys.
 */
namespace com.selmeren.client.data.card.client
{
	/// <summary>
	/// Has only static readonly fields and carries no instance state; the values are fixed when the
	/// type is initialised.
	/// </summary>
	public class CardKeySet
	{
		/// <summary>
		/// Keys for table-view captions: bonus, the continue prompt, current and random trump,
		/// dealer and last trick.
		/// </summary>
		public static readonly string LB_BONUS = "LB_BONUS";
		public static readonly string LB_CLICK_TO_CONTINUE = "LB_CLICK_TO_CONTINUE";
		public static readonly string LB_CURRENT_TRUMP = "LB_CURRENT_TRUMP";
		public static readonly string LB_RANDOM_TRUMP = "LB_RANDOM_TRUMP";
		public static readonly string LB_DEALER = "LB_DEALER";
        public static readonly string LB_LAST_TRICK = "LB_LAST_TRICK";
		
		/// <summary>
		/// Seat names for the four compass positions and the two south-side diagonals; each has a
		/// separate _ABBR key for its short form below.
		/// </summary>
		public static readonly string LB_SOUTH = "LB_SOUTH";
		public static readonly string LB_WEST = "LB_WEST";
		public static readonly string LB_EAST = "LB_EAST";
		public static readonly string LB_NORTH = "LB_NORTH";
		
		public static readonly string LB_SOUTH_WEST = "LB_SOUTH_WEST";
		public static readonly string LB_SOUTH_EAST = "LB_SOUTH_EAST";
		
		public static readonly string LB_SOUTH_ABBR = "LB_SOUTH_ABBR";
		public static readonly string LB_WEST_ABBR = "LB_WEST_ABBR";
		public static readonly string LB_EAST_ABBR = "LB_EAST_ABBR";
		public static readonly string LB_NORTH_ABBR = "LB_NORTH_ABBR";
		
		public static readonly string LB_SOUTH_WEST_ABBR = "LB_SOUTH_WEST_ABBR";
		public static readonly string LB_SOUTH_EAST_ABBR = "LB_SOUTH_EAST_ABBR";
		
		/// <summary>
		/// Keys for full suit names; the abbreviated suit keys are declared further down.
		/// </summary>
		public static readonly string LB_CLUBS = "LB_CLUBS";
		public static readonly string LB_DIAMONDS = "LB_DIAMONDS";
		public static readonly string LB_SPADES = "LB_SPADES";
		public static readonly string LB_HEARTS = "LB_HEARTS";
		
		/// <summary>
		/// Keys for colour values: six square colours, the last-trick border, and name-plate
		/// foreground and background for the normal, active and on-trick states. The block ends
		/// with a font key for the name plates.
		/// </summary>
		public static readonly string SQUARE_YELLOW = "SQUARE_YELLOW";
		public static readonly string SQUARE_RED = "SQUARE_RED";
		public static readonly string SQUARE_BLUE = "SQUARE_BLUE";
		public static readonly string SQUARE_GREEN = "SQUARE_GREEN";
		public static readonly string SQUARE_ORANGE = "SQUARE_ORANGE";
		public static readonly string SQUARE_VIOLET = "SQUARE_VIOLET";
		public static readonly string LAST_TRICK_BORDER_COLOR = "LAST_TRICK_BORDER_COLOR";
        public static readonly string PLAYER_NAMES_FOREGROUND = "PLAYER_NAMES_FOREGROUND";
        public static readonly string PLAYER_NAMES_BACKGROUND = "PLAYER_NAMES_BACKGROUND";
        public static readonly string PLAYER_NAMES_ACTIVE_FOREGROUND = "PLAYER_NAMES_ACTIVE_FOREGROUND";
        public static readonly string PLAYER_NAMES_ACTIVE_BACKGROUND = "PLAYER_NAMES_ACTIVE_BACKGROUND";
        public static readonly string PLAYER_NAMES_ON_TRICK_FOREGROUND = "PLAYER_NAMES_ON_TRICK_FOREGROUND";
        public static readonly string PLAYER_NAMES_ON_TRICK_BACKGROUND = "PLAYER_NAMES_ON_TRICK_BACKGROUND";
        public static readonly string PLAYER_NAMES_FONT = "PLAYER_NAMES_FONT";

		/// <summary>
		/// Keys for abbreviated suit names and for the short and full names of the jack, queen,
		/// king, ace and joker.
		/// </summary>
		public static readonly string LB_CLUBS_ABBR = "LB_CLUBS_ABBR";
		public static readonly string LB_DIAMONDS_ABBR = "LB_DIAMONDS_ABBR";
		public static readonly string LB_SPADES_ABBR = "LB_SPADES_ABBR";
		public static readonly string LB_HEARTS_ABBR = "LB_HEARTS_ABBR";
		public static readonly string LB_CARD_ABBR_JACK = "LB_CARD_ABBR_JACK";
		public static readonly string LB_CARD_ABBR_QUEEN = "LB_CARD_ABBR_QUEEN";
		public static readonly string LB_CARD_ABBR_KING = "LB_CARD_ABBR_KING";
		public static readonly string LB_CARD_ABBR_ACE = "LB_CARD_ABBR_ACE";
		public static readonly string LB_CARD_ABBR_JOKER = "LB_CARD_ABBR_JOKER";
		public static readonly string LB_CARD_NAME_JACK = "LB_CARD_NAME_JACK";
		public static readonly string LB_CARD_NAME_QUEEN = "LB_CARD_NAME_QUEEN";
		public static readonly string LB_CARD_NAME_KING = "LB_CARD_NAME_KING";
		public static readonly string LB_CARD_NAME_ACE = "LB_CARD_NAME_ACE";
		public static readonly string LB_CARD_NAME_JOKER = "LB_CARD_NAME_JOKER";

	}
}
