/*
 * Shows a single-column score card owned by one player, myPlayer, with that player's avatar, icon,
 * name and scoreboard place. The two-argument Init stores the owner and then runs the full Init,
 * which builds a 19-row grid and wires one click handler per selectable row. A click stores
 * rowSelected, and moveConfirm sends column 0 with that row to the engine. update works out the
 * score helper rows, hides every helper marker, then redraws each row through updateCellFrame or
 * updateBonus63Cell. Scores are shown as stored, with no column multiplier.
 */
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
    /// helperLower needs at least two entries and bonuses at least three, as update indexes them
    /// directly.
    /// </summary>
    class YACardPartyModePartV2 : YACardPartV2
    {
        /** Current player's avatar. */
        [SerializeField]
        private AvatarImageSquare currentPlayerAvatar;
        /** Current player's name. */
        [SerializeField]
        private TextMeshProUGUI currentPlayerName;
        /** Current player's tiny icon. */
        [SerializeField]
        private SpecIconImage currentPlayerTinyIcon;

        /** Place number. */
        [SerializeField]
        private TextMeshProUGUI placeNumber;
        /** Place extension. */
        [SerializeField]
        private TextMeshProUGUI placeExtension;

        /** Hit Areas. */
        [SerializeField]
        private Transform hitAreas;
        /** Last moved position. */
        [SerializeField]
        private Transform[] lastMoves;
        /** Score helper preview area. */
        [SerializeField]
        private Image[] helperLower;
        /** Score helper preview area. */
        [SerializeField]
        private Image helperUpper;

        /** Players' card. */
        [SerializeField]
        private Transform card;
        /** Lower card bonus. */
        [SerializeField]
        private Transform bonus63;
        /** Extra/bonus points. */
        [SerializeField]
        private System.Collections.Generic.List<Transform> bonuses;
        /** Card font color. */
        [SerializeField]
        private Color color;

        /** Player who owns this card. */
        protected YAPlayer myPlayer;

        /** Table grid. */
        private TextMeshProUGUI[] grid;

        /**
        * Creates Yacup 3 player personalized card.
        * @return  Yacup 3 player personalized card.
        */
        public static YACardPartyModePartV2 Create()
        {
            // Loads the PartyMode/YACardPartyModePart prefab and returns its component; the
            // two-argument Init must follow so that myPlayer is set.
            return Env.GetPrefab2("PartyMode/YACardPartyModePart", false)
                .GetComponent<YACardPartyModePartV2>();
        }

        /**
        * Player initialization.
        * @param engine server link
        * @param player card owner
        */
        public void Init(YAEngine engine, YAPlayer player)
        {
            // Both fields are set before the call below: the overridden Init reads myPlayer at
            // once, and the click handlers read currentPlayer.
            currentPlayer = player;
            myPlayer = player;
            // Passes no player list and index 0; this card works only from the owner set above.
            Init(engine, null, 0);
        }

        /**
        * Player initialization.
        * @param engine server link
        * @param players players
        * @param playerIndex active player {id}
        */
        override public void Init(YAEngine engine, YAPlayer[] players, int playerIndex)
        {
            // Base setup runs first; the owner's avatar, icon and name are then applied once, and
            // update does not refresh them.
            base.Init(engine, players, playerIndex);

            myPlayer.ApplyAvatar(currentPlayerAvatar);
            myPlayer.ApplyIcon(currentPlayerTinyIcon);
            currentPlayerName.text = myPlayer.getName();

            // One column of 19 rows, with prefab children cell_0/row_N and hit areas row_N; rows
            // 0–5 and 9–15 are selectable.
            grid = new TextMeshProUGUI[19];

            for (int row = 0; row < 19; row++)
            {
                // A per-iteration copy, so each delegate keeps its own row.
                int rowLocal = row;

                // Table cell.
                TextMeshProUGUI cell = card.GetChild<TextMeshProUGUI>("cell_0/row_" + row);
                grid[row] = cell;

                // If cell is regular, not total card cell.
                if ((row >= 0 && row <= 5) || // Upper (1-6) cells.
                    (row >= 9 && row <= 15)) // Lower combination cells.
                {
                    // clickable areas.
                    hitAreas.GetChild<PointerClickDispatcher>("row_" + row).OnClick +=
                        delegate(PointerEventData data)
                            {
                                // Clicks act only on the local player's own turn and only while
                                // the cursor is shown.
                                if (currentPlayer.getIndex() == myPlayerIndex)
                                {
                                    if (_showCursor)
                                    {
                                        // Check for select available cell
                                        int points = currentPlayer.getCard().getPoints(0, rowLocal);

                                        // Negative points mark a row that cannot be taken; the
                                        // gain is shown as raw points, e.g. "+25".
                                        if (points >= 0)
                                        {
                                            // Preview score in the cell.
                                            if (confirm.IsVisible())
                                            {
                                                // A second click cancels the choice. It hides
                                                // confirm and resets the earlier selected row: it
                                                // gets its raw points, or a blank when the helper
                                                // perk is off or the clicked row scores 0.
                                                confirm.SetVisible(false);
                                                grid[rowSelected].text = perkScoreHelper && points > 0
                                                                             ?
                                                                                 (currentPlayer.getCard().getPoints(0, rowSelected)).ToString()
                                                                             : " ";
                                            }
                                            else
                                            {
                                                confirm.SetVisible(true);
                                                grid[rowLocal].text = "+" + points;
                                            }

                                            // Only the row is stored, since the column is fixed.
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

        override protected void moveConfirm()
        {
            base.moveConfirm();

            // Column 0 is fixed because this card has a single column.
            engine.userMove(0, rowSelected);
        }

        override public void update()
        {
            base.update();

            base.update();
            // Helper rows come from the owner's card only while the cursor is shown and the perk
            // is on; -1 matches no row, which switches both highlights off.
            if (_showCursor && perkScoreHelper)
            {
                scoreHelperUpperIndex = myPlayer.getCard().getScoreHelperUpperIndex(0);
                // The lower index is read from the card owner, like the upper index.
                scoreHelperLowerIndex = myPlayer.getCard().getScoreHelperLowerIndex(0);
            }
            else
            {
                scoreHelperUpperIndex = -1;
                scoreHelperLowerIndex = -1;
            }

            // All three markers are hidden first, so updateCellFrame only shows the ones that
            // match on this pass.
            helperUpper.SetVisible(false);
            helperLower[0].SetVisible(false);
            helperLower[1].SetVisible(false);

            // Every row from 0 to 18 except 16; rows 6, 8, 17 and 18 take the else branch below.
            for (int row = 0; row < 19; row++)
            {
                // Row 16 is skipped.
                if (row == 16)
                {
                    continue;
                }

                if ((row >= 0 && row <= 5) || // Upper (1-6) cells.
                    (row >= 9 && row <= 15)) // Lower combination cells.
                {
                    // regular field updaters.
                    updateCellFrame(row);
                    continue;
                }

                // Lower bonus cell.
                if (row == 7)
                {
                    updateBonus63Cell(row);
                }
                else
                {
                    // Display-only rows show a positive value as is and a dash otherwise, e.g. 0
                    // in row 18 shows "-".
                    int value = myPlayer.getCard().getValue(0, row);

                    if (value > 0)
                    {
                        grid[row].text = value.ToString();
                    }
                    else if ((row >= 6 && row <= 8) || (row >= 16 && row <= 18))
                    {
                        grid[row].text = "-";
                    }
                    else
                    {
                        grid[row].text = " ";
                    }
                }
            }

            // Bonus marks here are separate transforms, one per slot, each lit when its slot is
            // below the count.
            int ybonusCount = myPlayer.getCard().getYathzeBonusCount(0);
            for (int i = 0; i < 3; i++)
            {
                // Show 100/300/... count in every YB.
                bonuses[i].SetVisible(i < ybonusCount);
            }
            // Row 17 shows count × 100 with no blank case, so 0 bonuses show "0".
            grid[17].text = (ybonusCount*100).ToString();
        }

        /// <summary>
        /// Same drawing as the three-column card, but from myPlayer's column 0 with no multiplier.
        /// With the perk it shows a bar sized from the row 6 value and a figure; without it, the
        /// stored value or a dash.
        /// </summary>
        protected void updateBonus63Cell(int row)
        {
            int value = myPlayer.getCard().getValue(0, row);
            int bonus = myPlayer.getCard().getValue(0, 6);

            if (perkBonusHelper)
            {
                // Integer percentage of 63 clamped to 1–100: 21 gives 33, 70 gives 100.
                int width = System.Math.Max(1, System.Math.Min(100, 100*bonus/63));
                // The bar color, the value and the sum all come from myPlayer.
                if (myPlayer.getCard().getBonusHelper(0))
                {
                    bonus63.GetChild<Image>("red").SetVisible(false);
                    bonus63.GetChild<Image>("green").SetVisible(true);
                    bonus63.GetChild<RectTransform>("green").sizeDelta = new Vector2(width, 0);
                }
                else
                {
                    bonus63.GetChild<Image>("green").SetVisible(false);
                    bonus63.GetChild<Image>("red").SetVisible(true);
                    bonus63.GetChild<RectTransform>("red").sizeDelta = new Vector2(width, 0);
                }
                bonus63.GetChild<TextMeshProUGUI>("field").color = Color.white;
                // While row 7 is 0, the field shows bonus - 63, e.g. 50 gives -13.
                if (value == 0)
                {
                    bonus63.GetChild<TextMeshProUGUI>("field").text = (bonus - 63).ToString();
                }
                else
                {
                    bonus63.GetChild<TextMeshProUGUI>("field").text = value.ToString();
                }
            }
            else
            {
                bonus63.GetChild<Image>("bg").SetVisible(false);
                bonus63.GetChild<Image>("green").SetVisible(false);
                bonus63.GetChild<Image>("red").SetVisible(false);
                bonus63.GetChild<TextMeshProUGUI>("field").color = fieldColor;
                bonus63.GetChild<TextMeshProUGUI>("field").text = value > 0 ? value.ToString() : "-";
            }
        }

        /// <summary>
        /// Draws one selectable row and is virtual so a subclass can replace it. Helper rows show
        /// the owner's points in white with a marker. Otherwise, filled rows show their value in
        /// black, and empty rows show a preview or a blank.
        /// </summary>
        virtual protected void updateCellFrame(int row)
        {
            int cellPoints = myPlayer.getCard().getPoints(0, row);

            // highlight col score helper upper/lower area/cost.
            if (row == scoreHelperUpperIndex || row == scoreHelperLowerIndex)
            {
                grid[row].color = Color.white;
                grid[row].text = cellPoints.ToString();

                if (row == scoreHelperUpperIndex)
                {
                    helperUpper.SetVisible(true);
                    helperUpper.transform.position = grid[row].transform.position;
                }
                else
                {
                    // Row 0 takes helperLower[1]; any other row takes helperLower[0].
                    helperLower[row != 0 ? 0 : 1].SetVisible(true);
                    helperLower[row != 0 ? 0 : 1].transform.position = grid[row].transform.position;
                }
            }
            else
            {
                int value = myPlayer.getCard().getValue(0, row);
                // A value of 0 or more counts as filled.
                if (value >= 0)
                {
                    // Filled cells.
                    grid[row].color = Color.black;
                    grid[row].text = value.ToString();
                }
                else if (_showCursor)
                {
                    // Player can make that move and preview score...
                    grid[row].color = color;
                    // Empty row while the cursor is shown: the raw points as a preview when the
                    // helper perk is on, else a blank.
                    grid[row].text = !perkScoreHelper ? " " : cellPoints.ToString();
                }
                else
                {
                    grid[row].text = " ";
                }
            }
        }

        /**
        * Show current player's place in scoreboard.
        * @param place current player's place in scoreboard
        */
        public void setMyPlace(int place)
        {
            // Zero or negative places show a dash with no extension.
            if (place <= 0)
            {
                placeNumber.text = "-";
                placeExtension.text = " ";
            }
            else
            {
                // Places 1–3 look up their own string, e.g. place 2 reads LB_EXTENSION_2. Places
                // 4–9 share LB_EXTENSION_TH, and 10 and above get no extension.
                if (place <= 3)
                {
                    switch (place)
                    {
                        case 1:
                            placeNumber.text = "1";
                            break;
                        case 2:
                            placeNumber.text = "2";
                            break;
                        case 3:
                            placeNumber.text = "3";
                            break;
                    }
                    placeExtension.text = Env.GetString("LB_EXTENSION_" + place);
                }
                else if (place <= 9)
                {
                    placeNumber.text = "" + place;
                    placeExtension.text = Env.GetString("LB_EXTENSION_TH");
                }
                else
                {
                    placeNumber.text = "" + place;
                    placeExtension.text = string.Empty;
                }
            }
        }
    }
}
