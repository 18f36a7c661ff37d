/*
 * Shows each player's score card in a portrait layout, copying values from every player's YACard
 * into the view. Most values are multiplied by their column index plus one. Init(engine, players,
 * index) builds the map from player id to view position, with the local player at position 0.
 * Every SetScore call relies on that map, and GetColumnCount reads the engine, so Init must run
 * before any refresh. A row click opens a confirm dialog, and the registered listener runs only on
 * accept. Subclasses load other prefabs; YACupHybrid can hold back its roll callback.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using com.selmeren.client;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using com.selmeren.util.support;
using games.renranex.client.engine;
using games.renranex.client.parts;
using games.renranex.common;
using games.renranex.common.cmd;
using UnityEngine;
using Color = UnityEngine.Color;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace games.renranex.client.hybrid
{
    /// <summary>
    /// Yathzee phone-mode card presenter.
    /// </summary>
    public class YACardPortrait : HybridPresenter<YACardPortraitView>, IYACardPartV2
    {
        /// <summary>
        /// Maps getId() values to view positions. Init fills it, and getLocalPlayerPosition returns
        /// -1 for any id that is not in it.
        /// </summary>
        private readonly Dictionary<int, int> playerIndexMap;

        /// <summary>
        /// Called only from the confirm dialog's accept callback, with the clicked row, position
        /// and column; while it is null, accepting just closes the dialog.
        /// </summary>
        private Action<CardRowType, Vector3, int> clickListener;

        /// <summary>
        /// Computes a row value from the whole card instead of a single column; used through
        /// updateScoreSetting.
        /// </summary>
        private delegate int CalculateScore(YACard player);

        // engine
        protected YAEngine engine;
        protected YAPlayer currentPlayer;
        protected int currentPlayerIndex;
        protected YAPlayer[] players;
        protected List<YAPlayer> playersLeft;

        // score helper's indexes
        protected int scoreHelperUpperIndex = -1;
        protected int scoreHelperLowerIndex = -1;

        protected int cursorYIndex = -1;
        protected int cursorXIndex = -1;

        protected bool _showCursor = false;
        protected int myPlayerIndex;
        protected bool perkScoreHelper;
        protected bool perkBonusHelper;

        protected int rowSelected, colSelected;

        /// <summary>
        /// Stops ShowButtonsForMove from running again until HideButtonsForMove clears this flag.
        /// </summary>
        private bool isMoveButtonsShow;

        /// <summary>
        /// Rows a player fills by choosing a move. They drive the move buttons and
        /// updateUserActiveRows, and Init gives them their own colour.
        /// </summary>
        private readonly CardRowType[] userActiveRows = new[]
        {
            CardRowType.ACES, CardRowType.TWOS, CardRowType.THREES, CardRowType.FOURS, CardRowType.FIVES, CardRowType.SIXES,
            CardRowType.KIND_OF_3, CardRowType.KIND_OF_4, CardRowType.FULL_HOUSE, CardRowType.SMALL_STRAIGHT, CardRowType.LARGE_STRAIGHT,
            CardRowType.ROYAL_DICE, CardRowType.CHANCE
        };

        /// <summary>
        /// Derived totals that are rewritten on every refresh. MORE_63_OR and ROYAL_BONUS are not
        /// listed here; Update63OrMore and UpdateRoyalBonus write them.
        /// </summary>
        private readonly CardRowType[] nonUserActiveRows = new[]
        {
            CardRowType.TOP_SCORE, CardRowType.TOP_SCORE_WITH_BONUS, CardRowType.TOTAL_BONUS, CardRowType.TOP_POINTS,
            CardRowType.BOTTOM_POINTS, CardRowType.FINAL_SCORE, 
        };

        /// <summary>
        /// The rows listed here are not read from a single column. The delegate computes them from
        /// the whole card, so the same unscaled total is written into every column.
        /// </summary>
        private readonly Dictionary<CardRowType, CalculateScore> updateScoreSetting = new Dictionary<CardRowType, CalculateScore>
        {
            {CardRowType.TOTAL_BONUS, (card) => card.getYathzeBonusCountTotal()  },
            {CardRowType.FINAL_SCORE, (card) => card.getTotalPoints() }
        };

        /// <summary>
        /// Built by InitLocalizationMap during view initialisation; GetCardRowTypeName reads from
        /// it.
        /// </summary>
        private Dictionary<CardRowType, string> descriptionMap;
        private ScoreConfirmDialog confirm;

        /// <summary>
        /// The base constructor has already created the view. The dialog is parented to it with
        /// world position kept, then repositioned and hidden until a row is clicked.
        /// </summary>
        public YACardPortrait(RectTransform parent)
        {
            playerIndexMap = new Dictionary<int, int>();
            view.RectTransform.SetParent(parent, false);
            confirm = new ScoreConfirmDialog();
            confirm.View.RectTransform.SetParent(view.transform, true);
            confirm.ResetPosition();
            confirm.Hide();
        }

        /// <summary>
        /// After this, Init(engine, players, index) must run again before any refresh, because
        /// GetColumnCount and the player lookups use the cleared fields.
        /// </summary>
        public void DestroyAndReset()
        {
            engine = null;
            currentPlayer = null;
            players = null;
            playersLeft = null;
            playerIndexMap.Clear();
            confirm.DestroyAndReset();
            view.DestroyAndReset();
        }

        /// <summary>
        /// Subclasses override this to load their own prefab; the component is cast to the portrait
        /// view type.
        /// </summary>
        protected override YACardPortraitView CreateView()
        {
            return (YACardPortraitView)com.selmeren.client.Env.GetPrefab2("game/card_portrait_normal", false).GetComponent<YACardPortraitView>();
        }
        
        /// <summary>
        /// The map is built first so SetLocalization gets the filled labels. On a row click,
        /// scrolling is disabled while the dialog is open and turned back on from both the accept
        /// and the cancel callbacks.
        /// </summary>
        protected override void Init(YACardPortraitView portraitView)
        {
            InitLocalizationMap();
            portraitView.Init();
            portraitView.SetLocalization(descriptionMap);
            portraitView.SetOnRowClickListener((type, position, column) =>
            {   
                portraitView.ScrollingEnabled = false;
                confirm.SetPosition(position);
                SelectMoveButton(type, column);

                confirm.Show(() =>
                {
                    confirm.Hide();
                    if (clickListener != null)
                    {
                        clickListener(type, position, column);
                    }
                    portraitView.ScrollingEnabled = true;
                }, () =>
                {
                    portraitView.ScrollingEnabled = true;
                });
            });
        }

        /// <summary>
        /// Gives focus to the move button of the clicked cell; nothing happens if the view has no
        /// button there.
        /// </summary>
        private void SelectMoveButton(CardRowType type, int column)
        {
            Button secondAction = view.GetMoveButton(type, column);
            if (secondAction != null)
            {
                secondAction.Select();
            }
        }

        public void SetOnRowClickListener(Action<CardRowType, Vector3, int> action)
        {
            clickListener = action;
        }

        /// <summary>
        /// Unknown ids give -1, and that value is passed on to the view unchanged.
        /// </summary>
        public int getLocalPlayerPosition(int GpPlayerID)
        {
            return this.playerIndexMap.ContainsKey(GpPlayerID) ? this.playerIndexMap[GpPlayerID] : -1;
        }

        /// <summary>
        /// Accepts only 0 to 3 inclusive.
        /// </summary>
        public static bool checkCorrectPlayerId(int scoreId)
        {
            return scoreId >= 0 && scoreId <= 3;
        }

        public void InitLocalizationMap()
        {
            var map = new Dictionary<CardRowType, string>();
            map[CardRowType.ACES] = Env.GetString("LB_ACES");
            map[CardRowType.TWOS] = Env.GetString("LB_TWOS");
            map[CardRowType.THREES] = Env.GetString("LB_THREES");
            map[CardRowType.FOURS] = Env.GetString("LB_FOURS");
            map[CardRowType.FIVES] = Env.GetString("LB_FIVES");
            map[CardRowType.SIXES] = Env.GetString("LB_SIXES");
            map[CardRowType.TOP_SCORE] = Env.GetString("LB_TOTAL_SCORE");
            map[CardRowType.MORE_63_OR] = Env.GetString("LB_63_OR_MORE");
            map[CardRowType.TOP_SCORE_WITH_BONUS] = Env.GetString("LB_TOTAL");
            map[CardRowType.KIND_OF_3] = Env.GetString("LB_3_OF_KIND");
            map[CardRowType.KIND_OF_4] = Env.GetString("LB_4_OF_KIND");
            map[CardRowType.FULL_HOUSE] = Env.GetString("LB_FULL_HOUSE");
            map[CardRowType.SMALL_STRAIGHT] = Env.GetString("LB_SMALL_STRAIGHT");
            map[CardRowType.LARGE_STRAIGHT] = Env.GetString("LB_LARGE_STRAIGHT");
            map[CardRowType.ROYAL_DICE] = Env.GetString("LB_ROYAL_DICE");
            map[CardRowType.CHANCE] = Env.GetString("LB_CHANCE");
            map[CardRowType.ROYAL_BONUS] = Env.GetString("LB_ROYAL_BONUS");
            map[CardRowType.TOTAL_BONUS] = Env.GetString("LB_TOTAL_BONUS");
            map[CardRowType.TOP_POINTS] = Env.GetString("LB_TOTAL_TOP_SCORE");
            map[CardRowType.BOTTOM_POINTS] = Env.GetString("LB_TOTAL_BOTTOM_SCORE");
            map[CardRowType.FINAL_SCORE] = Env.GetString("LB_END_SCORE");

            descriptionMap = map;
        }

        /// <summary>
        /// Loops over every column and user row. A negative getValue means the cell is still open,
        /// so its button is shown with getPoints scaled by column; for example, 12 points in column
        /// 2 shows 36. Filled cells have their button hidden with their scaled value.
        /// </summary>
        public void ShowButtonsForMove(YAPlayer myPlayer)
        {
            DebugCardLog("ShowButtonsForMove " + myPlayer.Name);
            if (!isMoveButtonsShow)
            {
                isMoveButtonsShow = true;
                YACard card = myPlayer.getCard();
                for (int iCol = 0; iCol < GetColumnCount(); iCol++)
                {
                    for (int indexRows = 0; indexRows < this.userActiveRows.Length; indexRows++)
                    {
                        CardRowType rowType = this.userActiveRows[indexRows];
                        int value = card.getValue(iCol, (byte) rowType) * (iCol + 1);
                        if (value < 0)
                        {
                            value = card.getPoints(iCol, (byte) rowType) * (iCol + 1);
                            this.view.ShowButtonsForMove(rowType, value, iCol);
                        }
                        else
                        {
                            this.view.HideButtonsForMove(rowType, value, iCol);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// forceHide hides the buttons even when the flag is clear; either way the flag ends up
        /// false.
        /// </summary>
        public void HideButtonsForMove(YAPlayer myPlayer, bool forceHide = false)
        {
            if (isMoveButtonsShow || forceHide)
            {
                DebugCardLog("HideButtonsForMove");
                YACard card = myPlayer.getCard();
                for (int iCol = 0; iCol < GetColumnCount(); iCol++)
                {
                    for (int indexRows = 0; indexRows < this.userActiveRows.Length; indexRows++)
                    {
                        CardRowType rowType = this.userActiveRows[indexRows];
                        int value = card.getValue(iCol, (byte)rowType) * (iCol + 1);
                        this.view.HideButtonsForMove(rowType, value, iCol);
                    }
                }

                isMoveButtonsShow = false;
            }
        }

        /// <summary>
        /// Writes the value as given, with no column scaling.
        /// </summary>
        public void SetValueForPlayer(YAPlayer player, CardRowType row, int collum, int value)
        {
            this.view.SetScore(this.getLocalPlayerPosition(player.getId()), row, collum, value);
        }

        /// <summary>
        /// Derived rows are written first, then the open user rows, then the moves-left count from
        /// the card.
        /// </summary>
        public virtual void SetAllValueForPlayer(YAPlayer player)
        {
            this.updateNonUserRows(player);
            this.updateUserActiveRows(player);
            this.view.SetDiceValueForPlayer(this.getLocalPlayerPosition(player.getId()), player.getCard().getMovesLeft());
        }

        /// <summary>
        /// Logs each argument through LogError, but only while the view's DebugMode is on.
        /// </summary>
        private void DebugCardLog(params object[] objects)
        {
            if (view.DebugMode && objects.Length > 0)
            {
                for (var i = 0; i < objects.Length; i++)
                {
                    UnityEngine.Debug.LogError(objects[i].ToString());
                }
            }
        }

        /// <summary>
        /// A null or empty array does nothing.
        /// </summary>
        public void UpdateCardForAllPlayers(YAPlayer[] array)
        {
            if (array != null && array.Length > 0)
            {
                this.DebugCardLog("UpdateCardForAllPlayers");
                for (int i = 0; i < array.Length; i++)
                {
                    if (array[i] == this.currentPlayer)
                    {
                        DebugCardLog("Show Score helpers");
                    }
                    SetAllValueForPlayer(array[i]);
                }
            }
        }

        /// <summary>
        /// Triple modes use 3 columns and every other mode uses 1, so the column multipliers are 1,
        /// 2 and 3.
        /// </summary>
        private int GetColumnCount()
        {
            int count = 1;
            if (this.engine.getGameMode() == YAEngine.GameMode.TripleRealTime
                || this.engine.getGameMode() == YAEngine.GameMode.TripleTurnBase)
            {
                count = 3;
            }
            return count;
        }

        /// <summary>
        /// Rows with a delegate in updateScoreSetting get the same whole-card value in every
        /// column. Other rows use getValue times the column index plus one; for example, TOP_SCORE
        /// 40 in column 2 shows 120.
        /// </summary>
        private void updateNonUserRows(YAPlayer player)
        {
            YACard card = player.getCard();

            for (int iCol = 0; iCol < GetColumnCount(); iCol++)
            {
                for (int indexRows = 0; indexRows < this.nonUserActiveRows.Length; indexRows++)
                {
                    CardRowType rowType = nonUserActiveRows[indexRows];
                    int value = -1;

                    if (updateScoreSetting.ContainsKey(rowType))
                    {
                        value = updateScoreSetting[rowType].Invoke(card);
                    }
                    else
                    {
                        value = card.getValue(iCol, (byte)rowType) * (iCol + 1); 
                    }
                    this.view.SetScore(getLocalPlayerPosition(player.getId()), rowType, iCol,
                        value);
                }

                // Both special rows are refreshed once per column, after that column's derived
                // rows.
                UpdateRoyalBonus(player.getId(), card, iCol);
                Update63OrMore(player.getId(), card, iCol);
            }
        }

        /// <summary>
        /// The MORE_63_OR cell value decides the mode: 0 means the distance to 63 is shown, and any
        /// other value is shown itself.
        /// </summary>
        private void Update63OrMore(int playerID, YACard card, int col)
        {
            int highMask = card.getValue(col, (byte)CardRowType.MORE_63_OR);
            int more63 = card.getValue(col, (byte)CardRowType.TOP_SCORE);
            int score = -1;

            if (highMask == 0)
            {
                // While the bonus is not yet earned, this shows how far the top score is from the
                // 63 threshold, and the distance is scaled by column like every other value. For
                // example, a top score of 55 in column 1 gives (55 - 63) * 2 = -16.
                score = (more63 - 63) * (col + 1);
            }
            else
            {
                // A nonzero stored value is scaled like other cells, so 10 in column 2 shows 30.
                score = highMask * (col + 1);
            }

            this.view.SetScore(getLocalPlayerPosition(playerID), CardRowType.MORE_63_OR, col,
                score);
        }

        /// <summary>
        /// Shows the per-column bonus count without column scaling; subclasses may override it.
        /// </summary>
        protected virtual void UpdateRoyalBonus(int playerID, YACard card, int collum)
        {
            int bonus = card.getYathzeBonusCount(collum);
            this.view.SetScore(getLocalPlayerPosition(playerID), CardRowType.ROYAL_BONUS, collum,
                bonus);
        }

        /// <summary>
        /// Only cells whose getPoints is negative are written, using the scaled getValue; other
        /// user cells keep whatever the view last held.
        /// </summary>
        private void updateUserActiveRows(YAPlayer player)
        {
            YACard card = player.getCard();
            for (int iCol = 0; iCol < GetColumnCount(); iCol++)
            {
                for (int indexRows = 0; indexRows < this.userActiveRows.Length; indexRows++)
                {
                    CardRowType index = this.userActiveRows[indexRows];
                    if (card.getPoints(iCol, (byte)index) < 0)
                    {
                        int value = card.getValue(iCol, (byte)index);
                        this.view.SetScore(getLocalPlayerPosition(player.getId()), index, iCol,
                            value * (iCol + 1));
                    }
                }
            }
        }

        /// <summary>
        /// Reads column 0 only and logs when the given row is the card's last move row and holds a
        /// non-negative value.
        /// </summary>
        private void updateCellFrame(int col, int row, YAPlayer player)
        {
            int move_points = player.getCard().getValue(0, row);
            if (move_points >= 0 && player.getCard().getLastMoveRow() == row)
            {
                DebugCardLog("Show Last move at row " + row);
                
            }
        }
        
        /// <summary>
        /// The local player gets position 0 and the others get 1, 2 and so on in array order. For
        /// players [A, B, C] with index 1, this gives B to 0, A to 1 and C to 2. A repeated id
        /// makes Dictionary.Add throw.
        /// </summary>
        public void Init(YAEngine engine, YAPlayer[] players, int playerIndex)
        {
            this.engine = engine;
            this.players = players;
            myPlayerIndex = playerIndex;
            this.currentPlayerIndex = -1;
            view.ResetAllRowValues();

            playerIndexMap.Clear();
            YAPlayer myPlayer = players[myPlayerIndex];
            playerIndexMap.Add(myPlayer.getId(), 0);
            int count = 1;
            int length = players.Length;
            for (int i = 0; i < length; i++)
            {
                YAPlayer player = players[i];
                if (player == myPlayer)
                {
                    continue;
                }
                playerIndexMap.Add(player.getId(), count);
                count++;
            }

            if (players != null)
            {
                this.currentPlayer = players[0];
            }

            // Hides any move buttons left from a previous round; engine must already be set
            // because the column count is read.
            this.HideButtonsForMove(myPlayer, false);
            this.fillLabels();

            // Players are reordered by view position so that SetPlayers gets the local player
            // first.
            YAPlayer[] sortedPlayers = new YAPlayer[players.Length];
            foreach (var player in players)
            {
                sortedPlayers[getLocalPlayerPosition(player.getId())] = player;
            }
            this.view.SetPlayers(sortedPlayers);
            view.SetUserActiveColorForRowType(userActiveRows);
            view.SetNonUserActiveRowsColor(nonUserActiveRows, Color.black);
        }

        public void fillLabels()
        {
        }

        public void updateStatus()
        {
        }

        public void disableMoveConfirmButton()
        {
        }

        /// <summary>
        /// Recomputes the helper indexes, then refreshes every player's card.
        /// </summary>
        public void update()
        {
            if (this._showCursor && this.perkScoreHelper)
            {
                this.scoreHelperUpperIndex = this.players[this.myPlayerIndex].getCard().getScoreHelperUpperIndex(0);
                this.scoreHelperLowerIndex = this.players[this.myPlayerIndex].getCard().getScoreHelperLowerIndex(0);
            }
            else
            {
                this.scoreHelperUpperIndex = -1;
                this.scoreHelperLowerIndex = -1;
            }
            this.UpdateCardForAllPlayers(this.players);
        }

        /// <summary>
        /// Highlights the player's view position and tints the card with that player's colour.
        /// </summary>
        public void setCurrentPlayer(YAPlayer currentPlayer)
        {
            this.currentPlayer = currentPlayer;
            this.view.setCurrentPlayer(this.getLocalPlayerPosition(currentPlayer.getId()));
            this.view.setCardEnvColor(currentPlayer.getColor());
        }

        public void setPot(String potStr)
        {
            this.view.SetPot(potStr);
        }

        /// <summary>
        /// Only runs a full refresh through update().
        /// </summary>
        public void showCursor()
        {
            this.update();
        }

        public void hideCursor()
        {
        }

        public void initPerks(bool perkScoreHelper, bool perkBonusHelper)
        {
        }

        public void updatePerkScoreHelper()
        {
        }

        /// <summary>
        /// Returns 0 for any index, as does getCellX.
        /// </summary>
        public int getCellY(int index)
        {
            return 0;
        }

        public int getCellX(int index)
        {
            return 0;
        }

        public void afterCardFill(YAPlayer player)
        {
        }

        public void playerLeft(YAPlayer player)
        {
        }

        public void endOfAnimation()
        {
        }

        public void show()
        {
        }

        public void hide()
        {
        }

        /// <summary>
        /// The view itself is returned as the panel.
        /// </summary>
        public RectTransformPanel getTransform()
        {
            return this.view;
        }

        public void SetPlayerCount(int length)
        {
            this.view.SetPlayerCount(length);
        }

        /// <summary>
        /// Resolves the player name through Env.GetPlayer, then shows the gesture at that player's
        /// view position.
        /// </summary>
        public void OnGesture(String player, String gesture = "")
        {
            int playerID = Env.GetPlayer(player).getId();
            this.view.setPlayerGesture(getLocalPlayerPosition(playerID), gesture);
        }

        public void SetGameMode(YAEngine.GameMode gameMode)
        {
            this.View.SetTimerActive(true);
        }

        /// <summary>
        /// Null entries are skipped; every other player gets its colour at its mapped position.
        /// </summary>
        public virtual void SetAvatarColors(YAPlayer[] players)
        {
            for (int i = 0; i < players.Length; i++)
            {
                YAPlayer player = players[i];
                if (player != null)
                {
                    int position = getLocalPlayerPosition(player.getId());
                    view.SetPlayersAvatarsColors(position, player.getColor());
                }
            }
        }

        /// <summary>
        /// Looks up the label that InitLocalizationMap stored for the row.
        /// </summary>
        public string GetCardRowTypeName(CardRowType type)
        {
            return descriptionMap.Get(type);
        }
    }

    /// <summary>
    /// Party-mode card: loads the party prefab and sets up the top-three panel in its constructor,
    /// after the base constructor has created the view.
    /// </summary>
    public class YACardPortraitPartyMode : YACardPortrait
    {
        public YACardPortraitPartyMode(RectTransform parent)
            : base(parent)
        {
            Top3Init();
        }

        /// <summary>
        /// This cast is valid because CreateView below creates the party view.
        /// </summary>
        private YACardPortraitPartyModeView currentView
        {
            get { return (YACardPortraitPartyModeView) this.view; }
        }

        protected override YACardPortraitView CreateView()
        {
            return (YACardPortraitPartyModeView)com.selmeren.client.Env.GetPrefab2("game/card_portrait_party", false).GetComponent<YACardPortraitPartyModeView>();
        }

        private void Top3Init()
        {
            currentView.InitTop3();
        }

        /// <summary>
        /// Passes the message straight to the party view; the other methods here also forward to
        /// it.
        /// </summary>
        public void UpdateTop3Info(SYATop13Msg syaTop13Msg)
        {
            currentView.UpdateTop3Info(syaTop13Msg);
        }

        public void updateBalances(int index, long amount)
        {
            currentView.updateBalances(index, amount);
        }

        public void SetMyPlace(int i)
        {
            currentView.setMyPlace(i);
        }

        public void ResetTop3PlayersInfo()
        {
            currentView.ResetTop3PlayersInfo();
        }
    }

    /// <summary>
    /// Triple edi-ti modu ucun YACardPortrait.
    /// </summary>
    public class YACardPortraitTripleMode : YACardPortrait
    {
        public YACardPortraitTripleMode(RectTransform parent)
            : base(parent)
        {
        }

        protected override YACardPortraitView CreateView()
        {
            return (YACardPortraitTripleModeView)com.selmeren.client.Env.GetPrefab2("game/card_portrait_triple_new", false).GetComponent<YACardPortraitTripleModeView>();
        }

        /// <summary>
        /// After the base refresh, the player is passed to UpdateFinalScoreForPlayer. For the local
        /// player only, FINAL_SCORE in each of the three columns is then overwritten with row 18 of
        /// that column scaled by column, replacing the unscaled total the base wrote.
        /// </summary>
        public override void SetAllValueForPlayer(YAPlayer player)
        {
            base.SetAllValueForPlayer(player);
            int playerPosition = getLocalPlayerPosition(player.getId());
            this.view.UpdateFinalScoreForPlayer(playerPosition, player);
            if (playerPosition == 0)
            {
                for (int iCol = 0; iCol < 3; iCol++)
                {
                    this.view.SetScore(playerPosition, CardRowType.FINAL_SCORE, iCol,
                        player.getCard().getValue(iCol, 18) * (iCol + 1));
                }
            }
        }
    }

    /// <summary>
    /// Cup presenter whose methods all end in the private rollAction, which invokes RollAction
    /// unless one call is being held back.
    /// </summary>
    public class YACupHybrid : HybridPresenter<HybridCupView>
    {
        /// <summary>
        /// Set by show and moveIn, cleared by moveOut, and reported by isShown; throwCup does not
        /// change it.
        /// </summary>
        private bool shown = false;
        public Action RollAction;
        /// <summary>
        /// When false, the next rollAction call skips RollAction and sets this back to true.
        /// </summary>
        private bool withAction = true;

        /// <summary>
        /// The cup view starts hidden.
        /// </summary>
        public YACupHybrid(Action rollAction)
            : base("game/cup")
        {
            RollAction = rollAction;
            view.SetVisible(false);
        }

        /// <summary>
        /// Clears withAction and then calls rollAction at once, so RollAction is not invoked and
        /// the flag is restored immediately.
        /// </summary>
        public void show()
        {
            shown = true;
            withAction = false;
            rollAction();
        }

        /// <summary>
        /// Marks the cup as shown and calls rollAction after a delay of 2 through
        /// TweenMax.delayedCall.
        /// </summary>
        public void moveIn()
        {
            shown = true;
            TweenMax.delayedCall(2, () => { rollAction(); });
        }

        public void moveOut()
        {
            shown = false;
        }

        /// <summary>
        /// Same delayed rollAction call as moveIn, but the shown state stays as it is.
        /// </summary>
        public void throwCup()
        {
            TweenMax.delayedCall(2, () => { rollAction(); });
        }

        public bool isShown()
        {
            return shown;
        }

        /// <summary>
        /// Logs every call through LogError, then invokes RollAction if it is set, unless a call is
        /// being held back.
        /// </summary>
        private void rollAction()
        {
            UnityEngine.Debug.LogError("rollAction");
            if (withAction)
            {
                if (RollAction != null)
                {
                    RollAction();
                }
            }
            else
            {
                withAction = true;
            }
        }

        public void setCurrentPlayer(YAPlayer currentPlayer)
        {
        }
    }
}
