/*
 * Draws a three-column score card for the player being viewed and lets the local player pick a
 * cell and confirm it. Init builds a 3×19 grid of text cells and wires the avatar and cell click
 * handlers. Avatar clicks switch the viewed player through setCurrentPlayer. Cell clicks store
 * colSelected and rowSelected, which moveConfirm then sends to the engine. update walks the grid,
 * passing selectable rows to updateCellFrame and row 7 to updateBonus63Cell. Every score shown is
 * the card value multiplied by the column number plus one, so column 2 shows three times its
 * stored value.
 */
using System.Collections.Generic;
using com.selmeren.client;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.gui.scripts;
using com.selmeren.util;
using games.renranex.client.engine;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace games.renranex.client.parts
{
    /// <summary>
    /// The prefab must match how the fields are indexed. playersAvatars holds one panel per player,
    /// each with avatar_j and hitArea_j children for every player j. lastMoves is indexed by player
    /// index. helperUpper, helperLower, bonus63 and bonuses hold one entry per column, and each
    /// bonuses entry has v0 to v2 images.
    /// </summary>
    class YACard3PartV2 : YACardPartV2
    {
        /** Count of table columns. */
        private const int COLUMNS_COUNT = 3;

        /** Player's icon and name panels. */
        [SerializeField]
        private List<Transform> playersAvatars;
        /** Current player's avatar. */
        [SerializeField]
        private AvatarImageSquare currentPlayerAvatar;
        /** Current player's name. */
        [SerializeField]
        private TextMeshProUGUI currentPlayerName;

        /** Hit Areas. */
        [SerializeField]
        private Transform hitAreas;
        /** Last moved position. */
        [SerializeField]
        private Transform[] lastMoves;
        /** Score helper preview area. */
        [SerializeField]
        private MultiImage[] helperLower;
        /** Score helper preview area. */
        [SerializeField]
        private MultiImage[] helperUpper;

        /** Players' card. */
        [SerializeField]
        private Transform card;
        /** Lower card bonus. */
        [SerializeField]
        private Transform[] bonus63;
        /** Yambos. */
        [SerializeField]
        private List<Transform> bonuses;
        /** Card font color. */
        [SerializeField]
        private Color color;

        /** Table grid. */
        private TextMeshProUGUI[,] grid;

        /// <summary>
        /// Creates Yacup 3 player card.
        /// </summary>
        /// <returns>Yacup 3 player card.</returns>
        public static YACard3PartV2 Create()
        {
            // Loads the YACard3Part prefab through Env.GetPrefab2 and returns its component; no
            // click handlers exist until Init is called on it.
            return Env.GetPrefab2("YACard3Part", false)
                .GetComponent<YACard3PartV2>();
        }

        /// <summary>
        /// Calls the base initialization before building the grid and wiring handlers. The handlers
        /// read inherited state (currentPlayer, myPlayerIndex, _showCursor, confirm) only at click
        /// time. Handlers are added with +=, so each Init call adds another set.
        /// </summary>
        override public void Init(YAEngine engine, YAPlayer[] players, int playerIndex)
        {
            base.Init(engine, players, playerIndex);

            // 19 rows per column: rows 0–5 and 9–15 are selectable, and rows 6–8 and 16–18 are
            // display-only rows filled by update.
            grid = new TextMeshProUGUI[COLUMNS_COUNT, 19];

            // Fill every avatar panel with the players' avatars.
            for (int i = 0; i < players.Length; i++)
            {
                // The loop is nested over players twice because panel i carries a copy of every
                // player's avatar j.
                for (int j = 0; j < players.Length; j++)
                {
                    // Copies of the loop variables give each delegate its own i and j; a captured
                    // for-loop variable is shared by all iterations and would hold players.Length
                    // by the time of a click.
                    int indexLocal = i;
                    int jLocal = j;

                    // Player's avatars.
                    players[j].ApplyAvatar(playersAvatars[i].GetChild<AvatarImageSquare>("avatar_" + j));

                    // Avatar hit area.
                    playersAvatars[indexLocal].GetChild<PointerClickDispatcher>("hitArea_" + jLocal).OnClick +=
                        // Switch player by avatar click.
                        delegate(PointerEventData data)
                        {
                            // Clicking the avatar of the player already shown does nothing; any
                            // other avatar switches the card to that player.
                            if (players[jLocal].getIndex() != currentPlayerIndex)
                            {
                                setCurrentPlayer(players[jLocal]);
                            }
                        };
                }
            }

            // Total table size.
            for (int col = 0; col < COLUMNS_COUNT; col++)
            {
                // Rows 0 to 18 map to the prefab children cell_{col}/row_{row}, and hit areas to
                // row_{col}_{row}.
                for (int row = 0; row < 19; row++)
                {
                    // Captured by the click delegate below, for the same reason as indexLocal and
                    // jLocal.
                    int colLocal = col;
                    int rowLocal = row;

                    // Table cell.
                    TextMeshProUGUI cell = card.GetChild<TextMeshProUGUI>(string.Format("cell_{0}/row_{1}", col, row));
                    grid[col, row] = cell;

                    // If cell is regular, not total card cell.
                    if ((row >= 0 && row <= 5) || // Upper (1-6) cells.
                        (row >= 9 && row <= 15)) // Lower combination cells.
                    {
                        // clickable areas.
                        hitAreas.GetChild<PointerClickDispatcher>(string.Format("row_{0}_{1}", col, row)).OnClick +=
                            delegate(PointerEventData data)
                            {
                                // Clicks act only on the local player's own turn and only while
                                // the cursor is shown.
                                if (currentPlayer.getIndex() == myPlayerIndex)
                                {
                                    if (_showCursor)
                                    {
                                        // Check for select available cell
                                        int value = currentPlayer.getCard().getPoints(colLocal, rowLocal) * (colLocal + 1);
                                        // A negative getPoints result marks a cell that cannot be
                                        // chosen; zero is still selectable. Multiplying by col + 1
                                        // keeps the sign, e.g. 8 points in column 1 give +16.
                                        if (value >= 0)
                                        {
                                            // Preview score in the cell.
                                            if (confirm.IsVisible())
                                            {
                                                // A second click, on this cell or any other, cancels
                                                // the pending choice. It hides the confirm button
                                                // and resets the previously selected cell: it gets
                                                // its multiplied preview score, or a blank when the
                                                // helper perk is off or the clicked cell scores 0.
                                                confirm.SetVisible(false);
                                                grid[colSelected, rowSelected].text = perkScoreHelper && value > 0
                                                                                          ?
                                                                                              (currentPlayer.getCard()
                                                                                                            .getPoints(colSelected, rowSelected)*
                                                                                               (colSelected + 1)).ToString()
                                                                                          : " ";
                                            }
                                            else
                                            {
                                                // First click: shows the confirm button and writes
                                                // the gain with a plus sign, e.g. "+16".
                                                confirm.SetVisible(true);
                                                grid[colLocal, rowLocal].text = "+" + value;
                                            }

                                            // The selection is stored on the cancelling click too,
                                            // so moveConfirm sends the last selectable cell
                                            // clicked.
                                            colSelected = colLocal;
                                            rowSelected = rowLocal;

                                            // Show play confirm (check) butt at the end of selected row.
                                            confirm.transform.position = new Vector2(confirm.transform.position.x,
                                                                                     cell.transform.position.y);
                                        }
                                    }
                                }
                            };
                    }
                }
            }
        }

        override public void setCurrentPlayer(YAPlayer currentPlayer)
        {
            // Saved before the base call changes currentPlayerIndex, so the outgoing player's
            // marker and avatar panel can still be hidden.
            int prevCurrentPlayerIndex = currentPlayerIndex;

            base.setCurrentPlayer(currentPlayer);

            if (players != null && currentPlayer != null)
            {
                // A negative previous index is skipped, as it cannot index lastMoves or
                // playersAvatars.
                if (prevCurrentPlayerIndex >= 0)
                {
                    lastMoves[prevCurrentPlayerIndex].SetVisible(false);
                    playersAvatars[prevCurrentPlayerIndex].SetVisible(false);
                }
                currentPlayer.ApplyAvatar(currentPlayerAvatar);
                currentPlayerName.text = currentPlayer.getName();
                // currentPlayerIndex here is the value the base call has just set.
                playersAvatars[currentPlayerIndex].SetVisible(true);
            }
        }

        protected override void moveConfirm()
        {
            base.moveConfirm();

            // Sends the raw column and row of the chosen cell, not the multiplied score.
            engine.userMove(colSelected, rowSelected);
        }

        public override void update()
        {
            base.update();

            for (int col = 0; col < COLUMNS_COUNT; col++)
            {
                // Only rows 0–17 are walked; row 18, the total, is set after the loop.
                for (int row = 0; row < 18; row++)
                {
                    // Row 16 is skipped.
                    if (row == 16)
                    {
                        continue;
                    }

                    // Selectable rows go to updateCellFrame, which handles the helper highlight,
                    // the last move and the preview.
                    if ((row >= 0 && row <= 5) || // Upper (1-6) cells.
                        (row >= 9 && row <= 15)) // Lower combination cells.
                    {
                        // regular field updaters.
                        updateCellFrame(col, row);
                        continue;
                    }

                    // Lower bonus cell.
                    if (row == 7)
                    {
                        updateBonus63Cell(col, row);
                    }
                    else
                    {
                        // Rows 6 and 8 end up here, and row 17 too, though it is overwritten just
                        // below. A positive value shows multiplied, e.g. 40 in column 2 shows 120;
                        // zero or negative shows a dash.
                        int value = currentPlayer.getCard().getValue(col, row);
                        grid[col, row].text = value > 0 ? (value*(col + 1)).ToString() : "-";
                    }
                }

                // Each v0–v2 image in this column's bonus panel is lit when its index is below the
                // count, e.g. a count of 2 lights v0 and v1.
                int ybonusCount = currentPlayer.getCard().getYathzeBonusCount(col);
                for (int i = 0; i < 3; i++)
                {
                    // Show 100/300/... count in every YB.
                    bonuses[col].GetChild<Image>("v" + i).SetVisible(i < ybonusCount);
                }
                // Row 17 shows count × 100 × (col + 1), e.g. 2 bonuses in column 1 give 400; a
                // count of zero shows a blank.
                int value2 = ybonusCount * 100 * (col + 1);
                if (value2 > 0)
                {
                    grid[col, 17].text = value2.ToString();
                }
                else
                {
                    grid[col, 17].text = " ";
                }
            }

            // Summary table result in last player column.
            int total = currentPlayer.getCard().getTotalPoints();

            // The single total goes only in column 2, and columns 0 and 1 are blanked; a negative
            // total leaves row 18 as it was.
            if (total >= 0)
            {
                grid[0, 18].text = " ";
                grid[1, 18].text = " ";
                grid[2, 18].text = total.ToString();
            }
        }

        /// <summary>
        /// Draws row 7 of one column from two card values: value from row 7 itself and bonus from
        /// row 6. With the bonus helper perk and a current player, it shows a progress bar and a
        /// figure. Otherwise it shows just the multiplied value or a dash.
        /// </summary>
        protected void updateBonus63Cell(int col, int row)
        {
            int value = currentPlayer.getCard().getValue(col, row);
            int bonus = currentPlayer.getCard().getValue(col, 6);

            if (perkBonusHelper && currentPlayerIndex >= 0)
            {
                bonus63[col].GetChild<Image>("bg").SetVisible(true);
                // Bar width is bonus as a percentage of 63, clamped to 1–100 with integer
                // division: 42 gives 66, 0 gives 1, 80 gives 100.
                int width = System.Math.Max(1, System.Math.Min(100, 100 * bonus / 63));
                // getBonusHelper picks the green bar or the red one; the other is hidden, so only
                // one shows at a time.
                if (currentPlayer.getCard().getBonusHelper(col))
                {
                    bonus63[col].GetChild<Image>("red").SetVisible(false);
                    bonus63[col].GetChild<Image>("green").SetVisible(true);
                    bonus63[col].GetChild<RectTransform>("green").sizeDelta = new Vector2(width, 0);
                }
                else
                {
                    bonus63[col].GetChild<Image>("green").SetVisible(false);
                    bonus63[col].GetChild<Image>("red").SetVisible(true);
                    bonus63[col].GetChild<RectTransform>("red").sizeDelta = new Vector2(width, 0);
                }
                bonus63[col].GetChild<TextMeshProUGUI>("field").color = Color.white;
                // While row 7 is still 0, the field shows (bonus - 63) multiplied, e.g. bonus 50
                // in column 1 gives (50 - 63) × 2 = -26.
                if (value == 0)
                {
                    bonus63[col].GetChild<TextMeshProUGUI>("field").text = ((bonus - 63)*(col + 1)).ToString();
                }
                else
                {
                    bonus63[col].GetChild<TextMeshProUGUI>("field").text = (value*(col + 1)).ToString();
                }
            }
            else
            {
                // Without the perk or a current player, the bar and its background are hidden and
                // the field goes back to fieldColor.
                bonus63[col].GetChild<Image>("bg").SetVisible(false);
                bonus63[col].GetChild<Image>("green").SetVisible(false);
                bonus63[col].GetChild<Image>("red").SetVisible(false);
                bonus63[col].GetChild<TextMeshProUGUI>("field").color = fieldColor;
                bonus63[col].GetChild<TextMeshProUGUI>("field").text = value > 0 ? (value*(col + 1)).ToString() : "-";
            }
        }

        /// <summary>
        /// Sets the text, colour and markers of one selectable cell. The helper check comes first
        /// and returns early, so a highlighted cell skips the filled and preview logic below.
        /// </summary>
        protected void updateCellFrame(int col, int row)
        {
            int cellPoints = currentPlayer.getCard().getPoints(col, row);

            // highlight col score helper upper/lower area/cost.
            if (_showCursor && perkScoreHelper && currentPlayerIndex == myPlayerIndex)
            {
                // Helper indices come from the local player's card while cellPoints comes from
                // currentPlayer; this branch runs only when they are the same player. A negative
                // index means this column gets no highlight.
                int index = players[myPlayerIndex].getCard().getScoreHelperUpperIndex(col);
                if (index >= 0 && row == index)
                {
                    grid[col, row].text = (cellPoints*(col + 1)).ToString();
                    grid[col, row].color = Color.white;
                    helperUpper[col].transform.position = grid[col, row].transform.position;
                    // The marker sprite is chosen by the local player's index.
                    helperUpper[col].SetSpriteIndex(myPlayerIndex);
                    helperUpper[col].SetVisible(true);
                    return;
                }

                index = players[myPlayerIndex].getCard().getScoreHelperLowerIndex(col);
                if (index >= 0 && row == index)
                {
                    grid[col, row].text = (cellPoints*(col + 1)).ToString();
                    grid[col, row].color = Color.white;
                    helperLower[col].transform.position = grid[col, row].transform.position;
                    helperLower[col].SetSpriteIndex(myPlayerIndex);
                    helperLower[col].SetVisible(true);
                    return;
                }
            }
            else
            {
                // Outside helper mode, both column markers are hidden and the card colour is
                // restored.
                grid[col, row].color = color;
                helperUpper[col].SetVisible(false);
                helperLower[col].SetVisible(false);
            }

            // A value of 0 or more is treated as filled; a negative value means the cell is empty.
            int value = currentPlayer.getCard().getValue(col, row);
            if (value >= 0)
            {
                // The last-move marker goes on the player's last played cell when watching another
                // player, or on the local turn once the cursor is hidden. That cell keeps the card
                // colour instead of black.
                if ((currentPlayer.getIndex() != myPlayerIndex || !_showCursor) &&
                    currentPlayer.getCard().getLastMoveCol() == col && currentPlayer.getCard().getLastMoveRow() == row)
                {
                    lastMoves[currentPlayer.getIndex()].SetVisible(true);
                    lastMoves[currentPlayer.getIndex()].transform.position = grid[col, row].transform.position;
                    grid[col, row].color = color;
                }
                else
                {
                    // Filled cells.
                    grid[col, row].color = Color.black;
                }
                // Filled cells show value × (col + 1), e.g. 12 in column 2 shows 36.
                grid[col, row].text = (value*(col + 1)).ToString();
            }
            // Player can make that move and preview score...
            else if (_showCursor && currentPlayer.getIndex() == myPlayerIndex &&
                perkScoreHelper && cellPoints > 0)
            {
                // Preview (+ after dice confirmation keeping).
                grid[col, row].color = color;
                // Preview of what the cell would score: shown only for positive points, on the
                // local player's turn, with the helper perk.
                grid[col, row].text = (cellPoints*(col + 1)).ToString();
            }
            else
            {
                // Empty cell.
                grid[col, row].text = " ";
            }
        }
    }
}
