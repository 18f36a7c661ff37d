/*
 * A scorecard for a dice game with several columns, each holding nineteen rows. grid[col][row]
 * stores a scored value, and -1 marks a cell not yet scored. initDies takes a five-die roll and
 * tallies it into shared state: per-face counts, the longest run and the full-house flag. From
 * that tally it fills the points array with what each row would score, and it chooses keep and
 * score suggestions. move writes one of those points into an unscored cell, then calcTotal and
 * calcBonusHelper recompute the derived rows, so initDies must run before getPoints or move. Card
 * totals weight each column by its index plus one.
 */
using System;
using UnityEngine;

namespace games.renranex.common
{
	public sealed class YACard
	{
		/// <summary>
		/// Rows are numbered in sequence: 0-5 are the face rows, 6-8 the upper subtotal, bonus and
		/// total, 9-15 the lower scoring rows, and 16-18 the totals that calcTotal writes.
		/// </summary>
		public const int ACES_INDEX = 0;
		public const int TWOS_INDEX = ACES_INDEX + 1;
		public const int THREES_INDEX = TWOS_INDEX + 1;
		public const int FOURS_INDEX = THREES_INDEX + 1;
		public const int FIVES_INDEX = FOURS_INDEX + 1;
		public const int SIXES_INDEX = FIVES_INDEX + 1;
		public const int TOTAL_UPPER1_INDEX = SIXES_INDEX + 1;
		public const int BONUS63_INDEX = TOTAL_UPPER1_INDEX + 1;
		public const int TOTAL_UPPER_INDEX = BONUS63_INDEX + 1;
		public const int THREE_OF_KIND_INDEX = TOTAL_UPPER_INDEX + 1;
		public const int FOUR_OF_KIND_INDEX = THREE_OF_KIND_INDEX + 1;
		public const int FULL_HOUSE_INDEX = FOUR_OF_KIND_INDEX + 1;
		public const int SMALL_STRAIGHT_INDEX = FULL_HOUSE_INDEX + 1;
		public const int LARGE_STRAIGHT_INDEX = SMALL_STRAIGHT_INDEX + 1;
		public const int YATHZEE_INDEX = LARGE_STRAIGHT_INDEX + 1;
		public const int CHANCE_INDEX = YATHZEE_INDEX + 1;
		public const int TOTAL_UPPER_X_INDEX = CHANCE_INDEX + 1;
		public const int TOTAL_LOWER_INDEX = TOTAL_UPPER_X_INDEX + 1;
		public const int END_SCORE_INDEX = TOTAL_LOWER_INDEX + 1;

		/// <summary>
		/// Each column has 13 scorable cells: rows 0-5 and 9-15.
		/// </summary>
		public const int ACTIVE_CELL_COUNT = 13;
		public const int V_CONT = 3;
		public const int ROW_CONT = 19;
		public const int ACTIVE_ROW_CONT = 13;

		public const int MAX_DROP_COUNT = 3;

		/// <summary>
		/// Names used by the engine: the card's row count, the value of an unscored cell (values
		/// below it, such as -2, carry no cell) and the royal dice row.
		/// </summary>
		public const int ROW_COUNT = ROW_CONT;
		public const int VALUE_EMPTY = -1;
		public const int CARD_RowYahtzee = YATHZEE_INDEX;

		private readonly int colCount;
		private readonly int[][] grid;
		/// <summary>
		/// Indexed by row, shared by all columns and refreshed by initDies. Total rows are never
		/// set here, so they stay 0.
		/// </summary>
		private readonly int[] points;
		private bool[] bonusHelper;
		private int diceHelperType;
		private int[] scoreHelperUpperIndex;
		private int[] scoreHelperLowerIndex;

		private int lastMoveCol = -1;
		private int lastMoveRow = -1;

		private readonly int[] dies = new int[5];
		/// <summary>
		/// Indexed by face value 1-6.
		/// </summary>
		private readonly int[] countOfKind = new int[7];
		private int[] diceHelperCountOfKind = new int[7];
		/// <summary>
		/// Counts extra five-of-a-kind rolls per column; calcTotal adds 100 for each.
		/// </summary>
		private readonly int[] yathzeBonusCount;

		private int maxCountOfKind;
		private int kindsCount;
		/// <summary>
		/// Grows by one on every initDies that rolls five of a kind, and nothing shown resets it.
		/// </summary>
		private int yahtzeThrown;
		/// <summary>
		/// Length of the longest run of consecutive faces present. straightFromKind and
		/// straightToKind mark its first and last face.
		/// </summary>
		private int straight;
		private int straightFromKind;
		private int straightToKind;
		private bool fullHouse;
		private int s;

		private readonly int mode;
		private int[] movesLeft;

		public YACard(int colCount, int mode)
		{
			this.colCount = colCount;
			this.mode = mode;
			grid = new int[colCount][];
			yathzeBonusCount = new int[colCount];
			movesLeft = new int[colCount];
			points = new int[ROW_CONT];
			scoreHelperUpperIndex = new int[ROW_CONT];
			scoreHelperLowerIndex = new int[ROW_CONT];
			bonusHelper = new bool[ROW_CONT];
			// Every row starts at -1. calcTotal then overwrites the total rows with 0 and sets
			// movesLeft to 13.
			for (var c = 0; c < colCount; c++)
			{
				grid[c] = new int[ROW_CONT];
				for (var r = 0; r < YACard.ROW_CONT; r++)
				{
					grid[c][r] = -1;
				}
				calcTotal(c);
			}
		}

		public int getColCount()
		{
			return colCount;
		}

		public int getDie(int index)
		{
			return dies[index];
		}

		public int[] getDies()
		{
			return dies;
		}

		/// <summary>
		/// Counts negative cells over all rows. Total rows are non-negative after calcTotal, so
		/// only unscored scorable cells count. The filled count is 13 per column minus that number.
		/// </summary>
		public int getFilledCellsCount()
		{
			int r = 0;
			for (int c = 0; c < colCount; c++)
			{
				for (int i = 0; i < ROW_CONT; i++)
				{
					if (grid[c][i] < 0)
					{
						r++;
					}
				}
			}
			return getActiveCellCount() - r;
		}

		public int getActiveCellCount()
		{
			return YACard.ACTIVE_CELL_COUNT * colCount;
		}

		public int getMode()
		{
			return mode;
		}

		/// <summary>
		/// An entry of 0 or less keeps that die's previous value, so a reroll can pass only the
		/// dice that changed.
		/// </summary>
		public void initDies(int[] d)
		{
			int i;

			for (i = 0; i < 5; i++)
			{
				if (d[i] > 0)
				{
					dies[i] = d[i];
				}
			}

			kindsCount = 0;
			maxCountOfKind = 0;
			for (i = 1; i <= 6; i++)
			{
				countOfKind[i] = 0;
			}
			s = 0;

			for (i = 0; i < 5; i++)
			{
				countOfKind[dies[i]]++;
				s += dies[i];
			}
			straight = 0;
			int currentStraight = 0;
			int aTree = -1;
			int aFour = -1;
			straightFromKind = -1;
			straightToKind = -1;
			// One pass over faces 1-6. Example with 1,2,4,5,6: the run 1-2 has length 2, which is
			// below 3, so the gap at face 3 resets straightFromKind. The run 4-6 then gives
			// straight 3, from 4 to 6.
			for (i = 1; i <= 6; i++)
			{
				if (countOfKind[i] == 2)
				{
					aTree = i;
				}
				else if (countOfKind[i] == 3)
				{
					aFour = i;
				}

				if (countOfKind[i] == 5)
				{
					yahtzeThrown++;
				}
				if (countOfKind[i] > 0)
				{
					kindsCount++;
					currentStraight++;
					straight = Math.Max(straight, currentStraight);
					if (straightFromKind == -1)
					{
						straightFromKind = i;
					}
					if (currentStraight == straight)
					{
						straightToKind = i;
					}
				}
				else
				{
					if (straight < 3)
					{
						straightFromKind = -1;
					}
					currentStraight = 0;
				}
				if (countOfKind[i] > maxCountOfKind)
				{
					maxCountOfKind = countOfKind[i];
				}
			}
			// A full house needs one face appearing exactly twice and another exactly three times,
			// or five of a kind.
			fullHouse = maxCountOfKind == 5 || (aTree > 0 && aFour > 0);

			points[0] = countOfKind[1];
			points[1] = countOfKind[2] * 2;
			points[2] = countOfKind[3] * 3;
			points[3] = countOfKind[4] * 4;
			points[4] = countOfKind[5] * 5;
			points[5] = countOfKind[6] * 6;
			// Three and four of a kind score the sum of all dice. A small straight needs a run of
			// 4 or more and scores 30; a large straight needs a run of 5 and scores 40.
			points[THREE_OF_KIND_INDEX] = maxCountOfKind < 3 ? 0 : s;
			points[FOUR_OF_KIND_INDEX] = maxCountOfKind < 4 ? 0 : s;
			points[SMALL_STRAIGHT_INDEX] = straight < 4 ? 0 : 30;
			points[LARGE_STRAIGHT_INDEX] = straight < 5 ? 0 : 40;
			points[FULL_HOUSE_INDEX] = fullHouse ? 25 : 0;
			points[YATHZEE_INDEX] = maxCountOfKind == 5 ? 50 : 0;
			points[CHANCE_INDEX] = s;

			diceHelperType = -1;
			// Scans lower rows from 13 down to 9, and only the first row with positive points
			// decides. If some column still has that row unscored, it becomes diceHelperType and
			// its keep pattern is computed. Otherwise, or on five of a kind, the result stays -1.
			for (i = 13; i >= 9; i--)
			{
				if (points[i] <= 0)
				{
					continue;
				}

				var foundUnscored = false;
				for (var c = 0; c < colCount; c++)
				{
					if (grid[c][i] >= 0 || maxCountOfKind >= 5)
					{
						continue;
					}

					foundUnscored = true;
					calcDiceHelperCountOfKind(i);
					break;
				}

				if (!foundUnscored)
				{
					break;
				}

				diceHelperType = i;
				break;
			}

			// The upper suggestion starts at the first unscored face row. A later unscored row
			// replaces it if its face shows three or more times, or if its shortfall from three of
			// that face is smaller. Example with 1,1,4,4,6 and rows 0 and 3 open: the shortfalls
			// are 3-2=1 and 12-8=4, so row 0 stays.
			for (var c = 0; c < colCount; c++)
			{
				scoreHelperUpperIndex[c] = -1;
				for (i = 0; i <= 5; i++)
				{
					if (grid[c][i] >= 0)
					{
						continue;
					}

					if (scoreHelperUpperIndex[c] == -1)
					{
						scoreHelperUpperIndex[c] = i;
					}
					else if (countOfKind[i + 1] >= 3)
					{
						scoreHelperUpperIndex[c] = i;
					}
					else if ((i + 1) * 3 - points[i] < (scoreHelperUpperIndex[c] + 1) * 3 - points[scoreHelperUpperIndex[c]])
					{
						scoreHelperUpperIndex[c] = i;
					}
				}
				// The lower suggestion is the first unscored lower row with positive points. A
				// later unscored row with points greater than or equal to it then wins, so ties go
				// to the later row.
				scoreHelperLowerIndex[c] = -1;
				for(i=THREE_OF_KIND_INDEX;i <= YATHZEE_INDEX; i++)
				{
					if (grid[c][i] >= 0)
					{
						continue;
					}

					if (scoreHelperLowerIndex[c] == -1)
					{
						if (points[i] > 0)
						{
							scoreHelperLowerIndex[c] = i;
						}
					}
					else if (points[i] >= points[scoreHelperLowerIndex[c]])
					{
						scoreHelperLowerIndex[c] = i;
					}
				}

				// If nothing scores, Chance is suggested when it is still open.
				if (scoreHelperLowerIndex[c] == -1 && grid[c][CHANCE_INDEX] < 0)
				{
					scoreHelperLowerIndex[c] = CHANCE_INDEX;
				}
			}
		}

		/// <summary>
		/// Returns a copy, so callers cannot change the helper state.
		/// </summary>
		public int[] getDiceHelperCountOfKind()
		{
			int[] r = new int[7];
			Array.Copy(diceHelperCountOfKind, 0, r, 0, 7);
			return r;
		}

		/// <summary>
		/// Marks the faces to keep for the chosen row. Straights get one die per face of the run,
		/// full house copies all counts, and four or three of a kind keep only faces that reach
		/// that count.
		/// </summary>
		private void calcDiceHelperCountOfKind(int type)
		{
			for (int i = 0; i <= 6; i++)
			{
				diceHelperCountOfKind[i] = 0;
			}
			switch (type)
			{
				case LARGE_STRAIGHT_INDEX:
				case SMALL_STRAIGHT_INDEX:
					for (int i = straightFromKind; i <= straightToKind; i++)
					{
						diceHelperCountOfKind[i] = 1;
					}
					break;
				case FULL_HOUSE_INDEX:
					for (int i = 1; i <= 6; i++)
					{
						diceHelperCountOfKind[i] = countOfKind[i];
					}
					break;
				case FOUR_OF_KIND_INDEX:
					for (int i = 1; i <= 6; i++)
					{
						if (countOfKind[i] >= 4)
						{
							diceHelperCountOfKind[i] = countOfKind[i];
						}
					}
					break;
				case THREE_OF_KIND_INDEX:
					for (int i = 1; i <= 6; i++)
					{
						if (countOfKind[i] >= 3)
						{
							diceHelperCountOfKind[i] = countOfKind[i];
						}
					}
					break;
			}
		}

		public int getCountOfKind(int value)
		{
			return countOfKind[value];
		}

		public int getMaxCountOfKind()
		{
			return maxCountOfKind;
		}

		public int getKindsCount()
		{
			return kindsCount;
		}

		public bool getBonusHelper(int col)
		{
			return bonusHelper[col];
		}

		public int getLastMoveCol()
		{
			return lastMoveCol;
		}

		public int getLastMoveRow()
		{
			return lastMoveRow;
		}

		public int getDiceHelperType()
		{
			return diceHelperType;
		}

		public int getScoreHelperUpperIndex(int col)
		{
			return scoreHelperUpperIndex[col];
		}

		public int getScoreHelperLowerIndex(int col)
		{
			return scoreHelperLowerIndex[col];
		}

		public int getValue(int col, int row)
		{
			return grid[col][row];
		}

		/// <summary>
		/// Returns -1 for a cell already scored. Otherwise it returns the points from the last
		/// initDies.
		/// </summary>
		public int getPoints(int col, int row)
		{
			if (grid[col][row] >= 0)
			{
				return -1;
			}
			return points[row];
		}

		public void clearPoints()
		{
			for (int i = 0; i < points.Length; i++)
			{
				points[i] = 0;
			}
		}

		/// <summary>
		/// Column c counts c+1 times. Example: end scores of 200 and 150 give 200 + 2×150 = 500.
		/// </summary>
		public int getTotalPoints()
		{
			int r = 0;
			for (int c = 0; c < colCount; c++)
			{
				r += grid[c][END_SCORE_INDEX] * (c + 1);
			}
			return r;
		}

		public int getTotalBottomPoints()
		{
			int r = 0;
			for (int c = 0; c < colCount; c++)
			{
				r += grid[c][TOTAL_LOWER_INDEX] * (c + 1);
			}
			return r;
		}

		public int getTotalTopPoints()
		{
			int r = 0;
			for (int c = 0; c < colCount; c++)
			{
				r += grid[c][TOTAL_UPPER_INDEX] * (c + 1);
			}
			return r;
		}

		/// <summary>
		/// True when a column's scored face rows add up to at least three of each of those faces.
		/// Example: row 0 scored 3 and row 2 scored 6 give a target of 3+9=12 against a sum of 9,
		/// so the result is false. A column with no face rows scored gives true.
		/// </summary>
		public void calcBonusHelper()
		{
			for (var c = 0; c < colCount; c++)
			{
				int r = 0;
				int i = 0;
				for (int r2 = 0; r2 <= 5; r2++)
				{
					if (grid[c][r2] >= 0)
					{
						r += grid[c][r2];
						i += (r2 + 1) * 3;
					}
				}
				bonusHelper[c] = r >= i;
			}
		}

		/// <summary>
		/// Recomputes one column. The upper subtotal earns 35 at 63 or more. The lower sum adds 100
		/// per five-of-a-kind bonus, and the end score adds both sections. movesLeft becomes 13
		/// minus the scored cells.
		/// </summary>
		public void calcTotal(int col)
		{
			movesLeft[col] = YACard.ACTIVE_ROW_CONT;
			int r = 0;
			int row;
			for (row = 0; row <= SIXES_INDEX; row++)
			{
				if (grid[col][row] >= 0)
				{
					r += grid[col][row];
					movesLeft[col] -= 1;
				}
			}
			grid[col][TOTAL_UPPER1_INDEX] = r;
			if (grid[col][TOTAL_UPPER1_INDEX] >= 63)
			{
				grid[col][BONUS63_INDEX] = 35;
			}
			else
			{
				grid[col][BONUS63_INDEX] = 0;
			}
			grid[col][TOTAL_UPPER_INDEX] = grid[col][TOTAL_UPPER1_INDEX] + grid[col][BONUS63_INDEX];
			grid[col][TOTAL_UPPER_X_INDEX] = grid[col][TOTAL_UPPER_INDEX];

			int t = 0;
			for (row = THREE_OF_KIND_INDEX; row <= CHANCE_INDEX; row++)
			{
				if (grid[col][row] >= 0)
				{
					t += grid[col][row];
					movesLeft[col] -= 1;
				}
			}
			t += yathzeBonusCount[col] * 100;
			grid[col][TOTAL_LOWER_INDEX] = t;

			grid[col][END_SCORE_INDEX] = grid[col][TOTAL_LOWER_INDEX] + grid[col][TOTAL_UPPER_X_INDEX];
		}

		/// <summary>
		/// Scores the cell only when getPoints is 0 or more, meaning the cell was unscored, and
		/// returns -1 otherwise. silent leaves the last-move markers untouched.
		/// </summary>
		public int move(int col, int row, bool silent = false)
		{
			int s = getPoints(col, row);
			if (s >= 0)
			{
				if (!silent)
				{
					lastMoveCol = col;
					lastMoveRow = row;
				}
				grid[col][row] = s;
				bool allYatz = true;
				for (int c = 0; c < grid.Length; c++)
				{
					if (grid[c][YATHZEE_INDEX] <= 0)
					{
						allYatz = false;
						break;
					}
				}
				// A bonus is counted only when the roll is five of a kind, it goes into a
				// non-Yahtzee row, and every column's Yahtzee cell holds a positive score.
				if (row != YATHZEE_INDEX && maxCountOfKind == 5)
				{
					if (allYatz)
					{
						yathzeBonusCount[col] += 1;
					}
				}
				calcTotal(col);
				calcBonusHelper();
				return grid[col][row];
			}
			return -1;
		}

		public bool isYathzee()
		{
			return maxCountOfKind == 5;
		}

		/// <summary>
		/// A cell holding 0 counts as incomplete here, just like an unscored -1.
		/// </summary>
		public bool isCardComplete()
		{
			for (int c = 0; c < grid.Length; c++)
			{
				for (int r = 0; r <= SIXES_INDEX; r++)
				{
					if (grid[c][r] <= 0)
					{
						return false;
					}
				}
			}
			return isBottomBonusComplete();
		}

		public bool isBottomBonusComplete()
		{
			for (int c = 0; c < grid.Length; c++)
			{
				for (int r = THREE_OF_KIND_INDEX; r <= CHANCE_INDEX; r++)
				{
					if (grid[c][r] <= 0)
					{
						return false;
					}
				}
			}
			return true;
		}

		public bool highestChanceGotten()
		{
			bool result = false;
			for (int c = 0; c < grid.Length; c++)
			{
				if (grid[c][CHANCE_INDEX] == 29)
				{
					result = true;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Counts small and large straight cells with a positive score, over all columns.
		/// </summary>
		public int strikesCount()
		{
			int r = 0;
			for (int c = 0; c < grid.Length; c++)
			{
				if (grid[c][SMALL_STRAIGHT_INDEX] > 0)
				{
					r++;
				}
				if (grid[c][LARGE_STRAIGHT_INDEX] > 0)
				{
					r++;
				}
			}
			return r;
		}

		/// <summary>
		/// Writes the value with no unscored check, then refreshes the derived rows and
		/// bonusHelper.
		/// </summary>
		public void setValueForSnooper(int col, int row, int value)
		{
		    grid[col][row] = value;
		    calcTotal(col);
		    calcBonusHelper();
		}

		public int getYathzeBonusCount(int col)
		{
			return yathzeBonusCount[col];
		}

		public int getYathzeBonusCountTotal()
		{
			return yahtzeThrown;
		}

		/// <summary>
		/// Replacing the bonus count changes the lower total at once, through calcTotal.
		/// </summary>
		public void setYathzeBonusCountForSnooper(int col, int value)
		{
			yathzeBonusCount[col] = value;
			calcTotal(col);
			calcBonusHelper();
		}

		/// <summary>
		/// Sums the per-column counts that calcTotal keeps current.
		/// </summary>
		public int getMovesLeft()
		{
			int r = 0;
			for (int c = 0; c < colCount; c++)
			{
				r += movesLeft[c];
			}
			return r;
		}
	}
}
