/*
 * Extends the score card with a per-player count of turns left, replaced by a check mark once none
 * remain. Its setCurrentPlayer does not call the base version. It does nothing when the same
 * player is set again; otherwise it hides confirm, finds the new player's index, lights that
 * player's backlight and redraws. Its updateCellFrame draws scorable cells with separate branches
 * for the current player and for the others, and only the current player's unfilled rows get a
 * cursor preview. fillLabels adds the turns-left heading to the base labels.
 */
using UnityEngine;
using games.renranex.client.engine;
using TMPro;
using System.Collections.Generic;
using com.selmeren.client;
using com.selmeren.util;
using UnityEngine.UI;

namespace games.renranex.client.parts
{
    class YACard1RealTimePartV2 : YACard1PartV2
    {

        [SerializeField]
        private TextMeshProUGUI leftsLabel;

        [SerializeField]
        private List<TextMeshProUGUI> lefts;

        [SerializeField]
        private List<Transform> checkMarks;

        public static new YACard1RealTimePartV2 Create()
        {
            return Env.GetPrefab2("YACard1RealTimePart").GetComponent<YACard1RealTimePartV2>();
        }

        public override void fillLabels()
        {
            base.fillLabels();
            leftsLabel.text = Env.GetString("LB_TURNS_LEFT");
        }

        public override void setCurrentPlayer(YAPlayer currentPlayer)
        {
            // not refresh if same player
            if (this.currentPlayer != currentPlayer || currentPlayerIndex < 0)
            {
                // Any open confirm is hidden when the turn moves to another player.
                confirm.SetVisible(false);

                this.currentPlayer = currentPlayer;
                if (players != null)
                {
                    // If currentPlayer is not found in players, currentPlayerIndex keeps its old
                    // value. Only the new player's backlight is switched on here, and none is
                    // switched off.
                    for (int i = 0; i < players.Length; i++)
                        if (players[i] == currentPlayer)
                        {
                            currentPlayerIndex = i;
                            backlights[currentPlayerIndex].SetVisible(true);
                            break;
                        }
                }

                // update loops over players, so it runs only once they are set.
                if (players != null)
                    update();
            }
        }

        public override void update()
        {
            base.update();

            for (int i = 0; i < players.Length; i++)
            {
                // Zero moves left is checked before the player-left case, so a finished player
                // shows a check mark and a blank count even after leaving.
                if (players[i].getCard().getMovesLeft() == 0)
                {
                    this.lefts[i].text = " ";
                    this.checkMarks[i].SetVisible(true);
                }
                else if (players[i].isLeft())
                {
                    lefts[i].text = "-";
                }
                else
                {
                    lefts[i].text = players[i].getCard().getMovesLeft() + "";
                }
            }
        }

        /// <summary>
        /// As in the base version, v is what the row would score now, from getPoints, and getValue
        /// gives the recorded score, which is negative while the row is unfilled.
        /// </summary>
        protected override void updateCellFrame(int i, int row, YAPlayer player)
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
                    // Helper rows show potential points in white with the matching upper or lower
                    // marker over the cell.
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
                    }
                    else
                    {
                        int value = player.getCard().getValue(0, row);
                        if (value >= 0)
                        {
                            // The row of the last move gets the marker and the player's color;
                            // other recorded rows are black.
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
                        else if (this._showCursor)
                        {
                            // Unfilled rows of the current player take the player's color and show
                            // points only with the perk.
                            this.grid[i, row].color = playerColors[i];
                            grid[i, row].text = this.perkScoreHelper ? v + "" : " ";
                        }
                        else
                        {
                            grid[i, row].text = " ";
                        }
                    }
                }
                else
                {
                    // Other players show only recorded scores, with their last-move row marked in
                    // their color; their unfilled rows are blank.
                    int value = player.getCard().getValue(0, row);
                    if (value >= 0)
                    {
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
                    else
                    {
                        grid[i, row].text = " ";
                    }
                }
            }
        }
    }
}
