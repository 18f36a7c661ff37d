/*
 * Byte-sized ids for score-card rows, with explicit values that are not in declaration order.
 */
namespace games.renranex.client.hybrid {
    public enum CardRowType : byte {
        ACES = 0,
        TWOS = 1,
        THREES = 2,
        FOURS = 3,
        FIVES = 4,
        SIXES = 5,
        TOP_SCORE = 6,
        MORE_63_OR = 7,
        TOP_SCORE_WITH_BONUS = 8,
        KIND_OF_3 = 9,
        KIND_OF_4 = 10,
        FULL_HOUSE = 11,
        SMALL_STRAIGHT = 12,
        LARGE_STRAIGHT = 13,
        ROYAL_DICE = 14,
        CHANCE = 15,
        /// <summary>
        /// ROYAL_BONUS (19) and TOTAL_BONUS (20) are declared early, so Enum.GetValues lists both
        /// after FINAL_SCORE (18).
        /// </summary>
        ROYAL_BONUS = 19,
        TOP_POINTS = 16,
        BOTTOM_POINTS = 17,
        TOTAL_BONUS = 20,
        FINAL_SCORE = 18
    }
}
