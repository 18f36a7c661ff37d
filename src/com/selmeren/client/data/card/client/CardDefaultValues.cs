/*
 * Fills a Defaults store for the card client. It first applies the shared client defaults through
 * DefaultValues.setDefaultValues, then registers card-specific text labels and colours under
 * CardKeySet keys, so the card entries are written after the shared ones.
 */
namespace com.selmeren.client.data.card.client
{
	public class CardDefaultValues
	{
		/// <summary>
		/// The applet is only passed on to the shared defaults. Every card entry depends on the
		/// defaults object alone, and putDefault is called on it without a null check.
		/// </summary>
		public static void setDefaultValues(Client applet, com.selmeren.util.Defaults defaults)
		{
			DefaultValues.setDefaultValues(applet, defaults);
			
			// Labels for the two south-side diagonal seats; these long-form keys hold the same
			// two-letter text as the matching _ABBR keys set further down.
			defaults.putDefault(CardKeySet.LB_SOUTH_WEST, "SW");
			defaults.putDefault(CardKeySet.LB_SOUTH_EAST, "SE");
			defaults.putDefault(CardKeySet.LB_BONUS, "Bonus");
			defaults.putDefault(CardKeySet.LB_CLICK_TO_CONTINUE, "Click to continue");

			defaults.putDefault(CardKeySet.LB_SOUTH, "South");
			defaults.putDefault(CardKeySet.LB_WEST, "West");
			defaults.putDefault(CardKeySet.LB_EAST, "East");
			defaults.putDefault(CardKeySet.LB_NORTH, "North");
			
			// Short seat labels: one letter for each compass seat, plus the two south-side
			// diagonals.
			defaults.putDefault(CardKeySet.LB_SOUTH_ABBR, "S");
			defaults.putDefault(CardKeySet.LB_WEST_ABBR, "W");
			defaults.putDefault(CardKeySet.LB_NORTH_ABBR, "N");
			defaults.putDefault(CardKeySet.LB_EAST_ABBR, "E");
			defaults.putDefault(CardKeySet.LB_SOUTH_WEST_ABBR, "SW");
			defaults.putDefault(CardKeySet.LB_SOUTH_EAST_ABBR, "SE");
			
			// Full suit names. The suit abbreviation keys (LB_CLUBS_ABBR and the others) and the
			// card rank labels get no value in this method.
			defaults.putDefault(CardKeySet.LB_CLUBS, "Clubs");
			defaults.putDefault(CardKeySet.LB_DIAMONDS, "Diamonds");
			defaults.putDefault(CardKeySet.LB_SPADES, "Spades");
			defaults.putDefault(CardKeySet.LB_HEARTS, "Hearts");

            defaults.putDefault(CardKeySet.LB_CURRENT_TRUMP, "The current trump");
			defaults.putDefault(CardKeySet.LB_RANDOM_TRUMP, "The random trump");
			defaults.putDefault(CardKeySet.LB_DEALER, "The dealer");
            defaults.putDefault(CardKeySet.LB_LAST_TRICK, "The last trick");
			
			// Colours are either given as RGB components from 0 to 255 or taken from the Color
			// constants; SQUARE_RED uses Color.red instead of explicit components.
			defaults.putDefault(CardKeySet.SQUARE_YELLOW, new com.selmeren.util.support.Color(238, 238, 0));
			defaults.putDefault(CardKeySet.SQUARE_RED, com.selmeren.util.support.Color.red);
			defaults.putDefault(CardKeySet.SQUARE_BLUE, new com.selmeren.util.support.Color(0, 37, 255));
			defaults.putDefault(CardKeySet.SQUARE_GREEN, new com.selmeren.util.support.Color(15, 166, 0));
			defaults.putDefault(CardKeySet.SQUARE_ORANGE, new com.selmeren.util.support.Color(254, 132, 1));
			defaults.putDefault(CardKeySet.SQUARE_VIOLET, new com.selmeren.util.support.Color(156, 0, 255));
			defaults.putDefault(CardKeySet.LAST_TRICK_BORDER_COLOR, com.selmeren.util.support.Color.lightGray);
            // Three foreground/background pairs for player name plates: normal, active and
            // on-trick. PLAYER_NAMES_FONT gets no value here.
            defaults.putDefault(CardKeySet.PLAYER_NAMES_FOREGROUND, com.selmeren.util.support.Color.black);
            defaults.putDefault(CardKeySet.PLAYER_NAMES_BACKGROUND, com.selmeren.util.support.Color.white);
            defaults.putDefault(CardKeySet.PLAYER_NAMES_ACTIVE_FOREGROUND, com.selmeren.util.support.Color.white);
            defaults.putDefault(CardKeySet.PLAYER_NAMES_ACTIVE_BACKGROUND, com.selmeren.util.support.Color.blue);
            defaults.putDefault(CardKeySet.PLAYER_NAMES_ON_TRICK_FOREGROUND, com.selmeren.util.support.Color.black);
            defaults.putDefault(CardKeySet.PLAYER_NAMES_ON_TRICK_BACKGROUND, com.selmeren.util.support.Color.green);
		}
	}
}
