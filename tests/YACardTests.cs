/*
 * Builds YACard score cards from five-digit dice strings and checks row scoring, moves, totals,
 * both bonuses, the helper hints and completeness. Thrown makes a card with the given column count
 * and sets its dice through initDies. setValueForSnooper writes a cell directly, so totals can be
 * tested without throwing dice.
 */
using games.renranex.common;
using Xunit;

namespace Tests
{
	/// The dice game's score card: what a throw scores in each row, and how moves build the totals.
	public class YACardTests
	{
		static YACard Thrown(string dice, int cols = 1)
		{
			var card = new YACard(cols, 0);
			card.initDies(Dice(dice));
			return card;
		}

		static int[] Dice(string s)
		{
			var d = new int[5];
			for (int i = 0; i < 5; i++)
				d[i] = s[i] - '0';
			return d;
		}

		/// <summary>
		/// Worked cases: 13335 in Threes scores 3×3 = 9, and 33355 as three of a kind sums all dice
		/// to 19. Five of a kind also counts as a full house, and 12346 has a four-run but no
		/// five-run.
		/// </summary>
		[Theory]
		[InlineData("13335", YACard.THREES_INDEX, 9)]
		[InlineData("33355", YACard.THREE_OF_KIND_INDEX, 19)]
		[InlineData("33355", YACard.FOUR_OF_KIND_INDEX, 0)]
		[InlineData("44446", YACard.FOUR_OF_KIND_INDEX, 22)]
		[InlineData("12256", YACard.THREE_OF_KIND_INDEX, 0)]
		[InlineData("33355", YACard.FULL_HOUSE_INDEX, 25)]
		[InlineData("33335", YACard.FULL_HOUSE_INDEX, 0)]
		[InlineData("22222", YACard.FULL_HOUSE_INDEX, 25)]
		[InlineData("12346", YACard.SMALL_STRAIGHT_INDEX, 30)]
		[InlineData("12356", YACard.SMALL_STRAIGHT_INDEX, 0)]
		[InlineData("12346", YACard.LARGE_STRAIGHT_INDEX, 0)]
		[InlineData("65432", YACard.LARGE_STRAIGHT_INDEX, 40)]
		[InlineData("55555", YACard.YATHZEE_INDEX, 50)]
		[InlineData("55556", YACard.YATHZEE_INDEX, 0)]
		[InlineData("12356", YACard.CHANCE_INDEX, 17)]
		public void ThrowScoresRow(string dice, int row, int expected)
		{
			Assert.Equal(expected, Thrown(dice).getPoints(0, row));
		}

		[Fact]
		public void HeldDiceKeepTheirValueWhenRerolled()
		{
			var card = Thrown("11111");
			// A 0 keeps that die's value, so 0,6,0,6,0 over 11111 gives 1,6,1,6,1, a full house.
			card.initDies(new[] { 0, 6, 0, 6, 0 });
			Assert.Equal(new[] { 1, 6, 1, 6, 1 }, card.getDies());
			Assert.Equal(25, card.getPoints(0, YACard.FULL_HOUSE_INDEX));
		}

		[Fact]
		public void MoveScoresOnceAndUpdatesTotalsAndMovesLeft()
		{
			var card = Thrown("66612", 2);
			// Two columns of 13 scoring rows give 26 moves.
			Assert.Equal(26, card.getMovesLeft());
			Assert.Equal(18, card.move(1, YACard.SIXES_INDEX));
			// Sixes scored 3×6 = 18. A second move into the filled cell returns -1, and getPoints
			// reports -1 for it too.
			Assert.Equal(-1, card.move(1, YACard.SIXES_INDEX));
			Assert.Equal(-1, card.getPoints(1, YACard.SIXES_INDEX));
			Assert.Equal((1, YACard.SIXES_INDEX), (card.getLastMoveCol(), card.getLastMoveRow()));
			// With true the cell is scored, but the last-move record stays on the earlier move.
			card.move(0, YACard.CHANCE_INDEX, true);
			Assert.Equal((1, YACard.SIXES_INDEX), (card.getLastMoveCol(), card.getLastMoveRow()));

			Assert.Equal(24, card.getMovesLeft());
			Assert.Equal(2, card.getFilledCellsCount());
			Assert.Equal(18, card.getValue(1, YACard.TOTAL_UPPER_INDEX));
			// Chance in column 0 is 6+6+6+1+2 = 21.
			Assert.Equal(21, card.getValue(0, YACard.TOTAL_LOWER_INDEX));
			// column c counts c + 1 times
			Assert.Equal(21 + 2 * 18, card.getTotalPoints());
			Assert.Equal(2 * 18, card.getTotalTopPoints());
			Assert.Equal(21, card.getTotalBottomPoints());
		}

		/// <summary>
		/// The upper bonus of 35 comes at 63 points, one point short gives none, and END_SCORE adds
		/// the bonus to the upper sum.
		/// </summary>
		[Theory]
		[InlineData(62, 0)]
		[InlineData(63, 35)]
		public void UpperBonusFrom63(int upper, int bonus)
		{
			var card = new YACard(1, 0);
			card.setValueForSnooper(0, YACard.SIXES_INDEX, upper);
			Assert.Equal(bonus, card.getValue(0, YACard.BONUS63_INDEX));
			Assert.Equal(upper + bonus, card.getValue(0, YACard.END_SCORE_INDEX));
		}

		[Fact]
		public void YahtzeeBonusOnlyOnceEveryColumnHasAYahtzee()
		{
			var card = Thrown("44444", 2);
			card.move(0, YACard.YATHZEE_INDEX);
			card.move(0, YACard.FOURS_INDEX);
			// The 44444 throw stays on the card. Column 0 gets no bonus while column 1 still lacks
			// a Yahtzee.
			Assert.Equal(0, card.getYathzeBonusCount(0));

			card.move(1, YACard.YATHZEE_INDEX);
			card.move(1, YACard.CHANCE_INDEX);
			Assert.Equal(1, card.getYathzeBonusCount(1));
			// With both columns holding a Yahtzee, Chance in column 1 scores 20 and adds a 100
			// bonus, so the lower total is 170.
			Assert.Equal(50 + 20 + 100, card.getValue(1, YACard.TOTAL_LOWER_INDEX));
		}

		[Fact]
		public void BonusHelperComparesScoredUpperCellsWithThreeOfEachFace()
		{
			var card = new YACard(2, 0);
			card.setValueForSnooper(0, YACard.FIVES_INDEX, 15);
			card.setValueForSnooper(1, YACard.FIVES_INDEX, 10);
			// Three fives make 15, so 15 meets the mark and 10 falls short.
			Assert.True(card.getBonusHelper(0));
			Assert.False(card.getBonusHelper(1));
		}

		[Fact]
		public void ScoreHelperPicksBestOpenRows()
		{
			var card = Thrown("44412");
			Assert.Equal(YACard.FOURS_INDEX, card.getScoreHelperUpperIndex(0));
			// Three of a kind and Chance both score 15 for 44412, and the helper picks Three of a
			// kind.
			Assert.Equal(YACard.THREE_OF_KIND_INDEX, card.getScoreHelperLowerIndex(0));
			card.move(0, YACard.FOURS_INDEX);
			card.move(0, YACard.THREE_OF_KIND_INDEX);
			card.initDies(Dice("44412"));
			// no open lower row scores: Chance is the fallback
			Assert.Equal(YACard.CHANCE_INDEX, card.getScoreHelperLowerIndex(0));
			Assert.NotEqual(YACard.FOURS_INDEX, card.getScoreHelperUpperIndex(0));
		}

		[Fact]
		public void DiceHelperMarksTheStraightToKeep()
		{
			var card = Thrown("12346");
			// The helper names Small Straight for the 1-2-3-4 run. The count array is indexed by
			// face with slot 0 unused and marks one each of faces 1 to 4.
			Assert.Equal(YACard.SMALL_STRAIGHT_INDEX, card.getDiceHelperType());
			Assert.Equal(new[] { 0, 1, 1, 1, 1, 0, 0 }, card.getDiceHelperCountOfKind());
		}

		[Theory]
		[InlineData(1, true)]
		[InlineData(0, false)]
		public void CardCompleteNeedsEveryCellAboveZero(int lastValue, bool complete)
		{
			var card = new YACard(1, 0);
			for (int r = YACard.ACES_INDEX; r <= YACard.SIXES_INDEX; r++)
				card.setValueForSnooper(0, r, 5);
			for (int r = YACard.THREE_OF_KIND_INDEX; r < YACard.CHANCE_INDEX; r++)
				card.setValueForSnooper(0, r, 5);
			// Every other scoring cell holds 5, so Chance alone decides: 0 leaves the card
			// incomplete.
			card.setValueForSnooper(0, YACard.CHANCE_INDEX, lastValue);
			Assert.Equal(complete, card.isCardComplete());
		}
	}
}
