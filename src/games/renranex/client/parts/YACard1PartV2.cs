/*
 * Builds and refreshes a score card: a grid of text cells with one column per player and 19 rows,
 * plus avatars, turn markers, helper markers, an upper-bonus bar and bonus markers. Init finds
 * each cell by path and wires click handlers on the scorable rows of the player at playerIndex. A
 * click previews that row's points and shows a confirm control, and moveConfirm then sends the
 * chosen row to the engine. update redraws every row from each player's card, sending scorable
 * rows to updateCellFrame and row 7 to updateBonus63Cell, after first computing the score-helper
 * indices those calls read. setCurrentPlayer moves the backlight and pointer and shows the active
 * player's avatar and name.
 */
using games.renranex.client.engine;
using TMPro;
using System.Collections.Generic;
using com.selmeren.client;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;
using System;
using com.selmeren.client.gui.ugui;

namespace games.renranex.client.parts
{
    class YACard1PartV2 : YACardPartV2
    {

        [SerializeField]
        protected List<AvatarImageSquare> playersAvatars;

        [SerializeField]
        AvatarImageSquare currentPlayerAvatar;
        [SerializeField]
        TextMeshProUGUI currentPlayerName;

        [SerializeField]
        private Transform[] pointers;

        [SerializeField]
        protected Transform hitAreas;

        [SerializeField]
        protected Transform[] backlights;

        [SerializeField]
        protected Transform[] lastMoves;

        [SerializeField]
        protected Transform[] helperLower;

        [SerializeField]
        protected Transform[] helperUpper;

        [SerializeField]
        protected Transform card;

        [SerializeField]
        protected Transform[] bonus63;

        [SerializeField]
        protected List<Transform> bonuses;

    /// <summary>
    /// Cells indexed [player, row]. They are filled in Init, so update and the click handlers rely
    /// on Init having run first.
    /// </summary>
    protected TextMeshProUGUI[,] grid;

        public static YACard1PartV2 Create()
        {
            return Env.GetPrefab2("YACard1Part").GetComponent<YACard1PartV2>();
        }

        public override void Init(YAEngine engine, YAPlayer[] players, int playerIndex)
        {
            base.Init(engine, players, playerIndex);

            // 19 rows per player; the prefab must have a "cell_i/row_j" child for every player and
            // row pair.
            grid = new TextMeshProUGUI[players.Length, 19];
            for (int i = 0; i < players.Length; i++)
            {
                players[i].ApplyAvatar(playersAvatars[i]);
                for (int j = 0; j < 19; j++)
                {
                    // Copy of j for the click closure. A for-loop variable is shared across
                    // iterations, so without this copy every handler would see 19.
                    int jj = j;
                    TextMeshProUGUI cell = card.GetChild<TextMeshProUGUI>("cell_" + i + "/row_" + j);

                    grid[i, j] = cell;

                    bool isTestPlayer = i == playerIndex;
                    if (isTestPlayer)
                    {
                        // Only rows 0-5 and 9-15 are clickable, the same ranges that update passes
                        // to updateCellFrame.
                        if ((j >= 0 && j <= 5) || (j >= 9 && j <= 15))
                        {
                            hitAreas.GetChild<com.selmeren.client.gui.scripts.PointerClickDispatcher>("row_" + j).OnClick += data =>
                                 {
                                     // Clicks are ignored unless the current player is
                                     // myPlayerIndex and the cursor is shown.
                                     if (currentPlayer.getIndex() == myPlayerIndex && _showCursor)
                                     {
                                         int value = currentPlayer.getCard().getPoints(0, jj);
                                         // A negative points value leaves the click without
                                         // effect.
                                         if (value >= 0)
                                         {
                                             // A click while confirm is visible cancels the
                                             // preview. It hides confirm and restores the
                                             // previously selected row to its helper points or a
                                             // blank, rather than previewing the new row. For
                                             // example, clicking row 3 and then row 5 hides
                                             // confirm with row 5 selected, and a further click on
                                             // row 5 previews it.
                                             if (confirm.IsVisible())
                                             {
                                                 confirm.SetVisible(false);
                                                 grid[currentPlayer.getIndex(), rowSelected].text = this.perkScoreHelper ? currentPlayer.getCard().getPoints(0, rowSelected) + "" : " ";
                                             }
                                             else
                                             {
                                                 confirm.SetVisible(true);
                                                 grid[currentPlayer.getIndex(), jj].text = "+" + value;
                                             }
                                             rowSelected = jj;
                                             // Only y is taken from the cell, so confirm keeps its
                                             // x position and lines up with the clicked row.
                                             confirm.transform.position = new UnityEngine.Vector2(confirm.transform.position.x, cell.transform.position.y);
                                         }
                                     }
                                 };
                        }
                    }
                }

            }
        }

        public override void setCurrentPlayer(YAPlayer currentPlayer)
        {
            // Read before the base call, which updates currentPlayerIndex, so that the previous
            // player's backlight and pointer can be hidden.
            int oldPlayer = currentPlayerIndex;
            base.setCurrentPlayer(currentPlayer);

            if (players != null && currentPlayer != null)
            {
                {
                    // A negative index means no player was active before.
                    if (oldPlayer >= 0)
                    {
                        backlights[oldPlayer].SetVisible(false);
                        pointers[oldPlayer].SetVisible(false);
                    }

                    currentPlayer.ApplyAvatar(currentPlayerAvatar);
                    currentPlayerName.text = currentPlayer.getName();
                    backlights[currentPlayerIndex].SetVisible(true);
                    pointers[currentPlayerIndex].SetVisible(true);
                }
            }
        }

        protected override void moveConfirm()
        {
            base.moveConfirm();
            // Commits the selection made through the click handlers; rowSelected holds the last
            // clicked row.
            this.engine.userMove(0, rowSelected);
        }

        public override void update()
        {
            base.update();

            // Helper indices are live only when the cursor is shown and the perk is on. Otherwise
            // -1 matches no row, so updateCellFrame draws no helper.
            if (_showCursor && perkScoreHelper)
            {
                this.scoreHelperUpperIndex = this.players[this.myPlayerIndex].getCard().getScoreHelperUpperIndex(0);
                this.scoreHelperLowerIndex = this.players[this.myPlayerIndex].getCard().getScoreHelperLowerIndex(0);
            }
            else
            {
                this.scoreHelperUpperIndex = -1;
                this.scoreHelperLowerIndex = -1;
            }

            for (int i = 0; i < players.Length; i++)
            {
                // Hidden at the start of each pass; updateCellFrame shows them again on the helper
                // rows.
                helperUpper[i].SetVisible(false);
                helperLower[i].SetVisible(false);

                int v, jSkip;
                for (int j = 0; j < 19; j++)
                {
                    jSkip = j;
                    // Row 16 is not drawn by this loop.
                    if(jSkip == 16) continue;

                    if (jSkip >= 0 && jSkip <= 5)
                    {
                        updateCellFrame(i, jSkip, players[i]);
                    }
                    else if (jSkip == 7)
                    {
                        updateBonus63Cell(i, jSkip, players[i]);
                    }
                    else if (jSkip >= 9 && jSkip <= 15)
                    {
                        updateCellFrame(i, jSkip, players[i]);
                    }
                    else
                    {
                        // Rows 6, 8, 17 and 18 show the card's raw value, and a negative value
                        // shows as a dash. Row 17 is overwritten after this loop.
                        if (players[i].isLeft())
                        {
                            grid[i, jSkip].text = "-";
                        }
                        else
                        {
                            v = players[i].getCard().getValue(0, jSkip);
                            if (v >= 0)
                            {
                                grid[i, jSkip].text = System.Convert.ToString(v);
                            }
                            else if ((jSkip >= 6 && jSkip <= 8) || (jSkip >= 16 && jSkip <= 18))
                            {
                                grid[i, jSkip].text = "-";
                            }
                            else
                            {
                                grid[i, jSkip].text = " ";
                            }
                        }
                    }
                }

                // Up to three bonus markers are lit, and row 17 shows 100 per bonus; for example,
                // 2 bonuses show 200.
                int b = players[i].getCard().getYathzeBonusCount(0);
                for (int j = 0; j < 3; j++)
                {
                    bonuses[i].GetChild<Image>("v" + j).SetVisible(j < b);
                }

                if (players[i].isLeft())
                {
                    grid[i, 17].text = "-";
                }
                else
                {
                    grid[i, 17].text = System.Convert.ToString(b * 100);
                }
            }
        }

        protected void updateBonus63Cell(int i, int row, YAPlayer player)
        {
            int v = player.getCard().getValue(0, row);
            // Row 6 holds the total that is measured against 63.
            int total = player.getCard().getValue(0, 6);
            if (player.isLeft())
            {
                bonus63[i].GetChild<Image>("bg").SetVisible(false);
                bonus63[i].GetChild<Image>("green").SetVisible(false);
                bonus63[i].GetChild<Image>("red").SetVisible(false);
                bonus63[i].GetChild<TextMeshProUGUI>("field").color = this.fieldColor;
                bonus63[i].GetChild<TextMeshProUGUI>("field").text = "-";
            }
            else if (this.perkBonusHelper)
            {
                bonus63[i].GetChild<Image>("bg").SetVisible(true);
                // Bar width is the total as a percentage of 63, clamped to 1..100. A total of 42
                // gives 4200/63 = 66, a total of 0 gives 1, and a total of 70 gives 100.
                int prodc = Math.Max(1, Math.Min(100, 100 * total / 63));
                // The green bar shows when the card's bonus helper flag is set, the red bar
                // otherwise.
                if (player.getCard().getBonusHelper(0))
                {
                    bonus63[i].GetChild<Image>("red").SetVisible(false);
                    bonus63[i].GetChild<Image>("green").SetVisible(true);
                    bonus63[i].GetChild<RectTransform>("green").sizeDelta = new Vector2(prodc, 0);
                }
                else
                {
                    bonus63[i].GetChild<Image>("green").SetVisible(false);
                    bonus63[i].GetChild<Image>("red").SetVisible(true);
                    bonus63[i].GetChild<RectTransform>("red").sizeDelta = new Vector2(prodc, 0);
                }
                bonus63[i].GetChild<TextMeshProUGUI>("field").color = Color.white;

                // While row 7 holds 0, the field shows the distance from 63; for example, a total
                // of 42 shows -21.
                if(v == 0) 
                    bonus63[i].GetChild<TextMeshProUGUI>("field").text = (total - 63).ToString();
                else
                    bonus63[i].GetChild<TextMeshProUGUI>("field").text = v.ToString();
            }
            else
            {
                bonus63[i].GetChild<Image>("bg").SetVisible(false);
                bonus63[i].GetChild<Image>("green").SetVisible(false);
                bonus63[i].GetChild<Image>("red").SetVisible(false);
                bonus63[i].GetChild<TextMeshProUGUI>("field").color = this.fieldColor;
                // Without the helper perk, only a positive bonus is shown, and anything else shows
                // a dash.
                bonus63[i].GetChild<TextMeshProUGUI>("field").text = v > 0 ? v + "" : "-";
            }
        }

        /// <summary>
        /// Draws one scorable cell. v is what the row would score now, from getPoints, while
        /// getValue gives the recorded score, which is negative while the row is unfilled. Order of
        /// precedence: a dash for a player who left, then a helper row for the current player, then
        /// a recorded score, then a preview for the current player.
        /// </summary>
        protected virtual void updateCellFrame(int i, int row, YAPlayer player)
        {
            int v = player.getCard().getPoints(0, row);
            if (player.isLeft())
            {
                this.grid[i, row].color = fieldColor;
                this.grid[i, row].text = "-";

                this.helperUpper[i].SetVisible(false);
                this.helperLower[i].SetVisible(false);
                lastMoves[i].SetVisible(false);
            }
            else
            {
                if (player == currentPlayer)
                {
                    // Helper rows show potential points in white with the upper or lower marker
                    // over the cell, and return before the recorded-score path runs.
                    if (row == this.scoreHelperUpperIndex || row == this.scoreHelperLowerIndex)
                    {
                        grid[i, row].color = Color.white;
                        grid[i, row].text = v + "";

                        if (row == this.scoreHelperUpperIndex)
                        {
                            this.helperUpper[i].SetVisible(true);
                            this.helperUpper[i].transform.position = grid[i, row].transform.position;
                        }
                        else
                        {
                            this.helperLower[i].SetVisible(true);
                            this.helperLower[i].transform.position = grid[i, row].transform.position;
                        }

                        return;
                    }
                }

                int value = player.getCard().getValue(0, row);
                if (value >= 0)
                {
                    // The row of the last move gets the marker and the player's color; other
                    // recorded rows are black.
                    if (player.getCard().getLastMoveRow() == row)
                    {
                        this.lastMoves[i].SetVisible(true);
                        this.lastMoves[i].transform.position = grid[i, row].transform.position;
                        grid[i, row].color = playerColors[i];
                    }
                    else
                    {
                        grid[i, row].color = Color.black;
                    }

                    grid[i, row].text = value + "";
                }
                else if (player == currentPlayer && _showCursor)
                {
                    // Unfilled rows of the current player show potential points only with the
                    // score-helper perk, and a blank otherwise.
                    this.grid[i, row].color = playerColors[i];
                    grid[i, row].text = this.perkScoreHelper ? v + "" : " ";
                }
                else
                {
                    // Other unfilled rows are blank, and their color is left unchanged.
                    grid[i, row].text = " ";
                }
            }
        }
    }
}
