/*
 * Runs the client side of a dice round by turning server messages (new round, snoop, restore,
 * finished-game info, roll, hold, move, opponent move, card data) into changes to YAPlayer objects
 * and to a game panel picked when the engine is built. The setup handlers newRound, snoopOk,
 * restore and showFinishedGame each clear playerHash, rebuild the players by roster position and
 * call init before they set the move time, pot or jackpot. Per-turn state lives in rollLeft,
 * currentPlayer, myPlayer, snoop and userLock, which it shares with the base engine.
 * setCurrentPlayer, nextMove and real-money moves reset rollLeft to 3, and each roll counts it
 * down. Every applied move ends in afterMove, which writes place, score and finished state into
 * the game object and may post a one-time chat hint about the jackpot.
 */
using System.Linq;

using games.renranex.client.hybrid;
using games.renranex.common;

using com.selmeren.client;
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.nio;
using games.renranex.client.panels;
using games.renranex.common.cmd;
using com.selmeren.util;
using com.selmeren.util.support;
using com.selmeren.client.content.chat;
using com.selmeren.client.content.dialogs;
using System;

namespace games.renranex.client.engine
{
    /// <summary>
    /// Engine variant for normal and triple rounds that drives either a portrait (hybrid) panel or
    /// a landscape panel through the same gamePanel field.
    /// </summary>
    internal class YAEngineNormal : YAEngine
    {
        /// <summary>
        /// Millisecond timestamp taken from JavaSystem.currentTimeMillis whenever setCurrentPlayer
        /// hands the turn to someone.
        /// </summary>
        private float moveStartTime;

        /// <summary>
        /// Armed by newRound and cleared by afterMove after the first "points left to win the
        /// jackpot" chat hint, so that hint appears at most once per round.
        /// </summary>
        private bool oneTimeAnnouncement;

        /// <summary>
        /// The panel type depends on client orientation: portrait gets YAGamePanelPortrait, which
        /// later switches on the hybrid-only paths. Init(this) runs last, once gamePanel is
        /// assigned.
        /// </summary>
        public YAEngineNormal(PDClient client) :
                base(client)
        {
            if (Env.GetClient().IsPortrait)
            {
                this.gamePanel = new games.renranex.client.hybrid.YAGamePanelPortrait();
            }
            else
            {
                this.gamePanel = games.renranex.client.parts.YAGamePanel.Create();
            }
            this.gamePanel.Init(this);
        }

        /// <summary>
        /// Sets up a fresh round for a seated player: rebuilds the roster, reads own perks,
        /// initialises the engine and panel, and announces the jackpot in chat.
        /// </summary>
        public override void newRound(SYANewRoundMsg m)
        {
            // Phone layouts lock the displayed balance for the length of the round.
            if (Env.LayoutType == LayoutType.PHONE)
            {
                Env.GetMe().lockBalance();
            }

            mode = m.mode;
            playerHash.Clear();

            // The loop index i is the seat index passed to player.init. The cups and dice arrays
            // are optional, and a missing array gives 0 for every seat.
            for (int i = 0; i < m.players.Length; i++)
            {
                int playerId = m.players[i].id;
                String playerName = m.players[i].name;
                // An existing player object is reused when the environment already knows this id.
                // Otherwise a new one is built from the message name and id.
                YAPlayer player = (YAPlayer)Env.GetPlayer(playerId);

                if (player == null)
                {
                    player = new YAPlayer(playerName);
                    player.setId(playerId);
                }

                player.init(mode, i, m.cups != null ? m.cups[i] : 0, m.dice != null ? m.dice[i] : 0);
                playerHash.Put(playerId, player);

                // For the local player only: it becomes myPlayer, the game is registered as an own
                // long game, and three perk flags are read from the perk bitmask. For example, a
                // mask with only the PERK_2 bit set turns on perkBonusHelper alone.
                if (player.getId() == Env.GetMe().getId())
                {
                    myPlayer = player;

                    Env.GetClient().listener.addOwnLongGame(Env.GetMyGame().getId());

                    perkScoreHelper = ((m.players[i].perkMask & (1 << YAPerksPanel.PERK_1)) != 0);
                    perkBonusHelper = ((m.players[i].perkMask & (1 << YAPerksPanel.PERK_2)) != 0);
                    perkDiceHelper = ((m.players[i].perkMask & (1 << YAPerksPanel.PERK_3)) != 0);
                }
            }

            long gsid = m.gsid;

            YAGame game = (Env.GetMyGame() as YAGame);

            // When the current game is not a YAGame, game is null and the round counts as
            // non-practice.
            bool practice = game != null ? game.isPractice() : false;

            this.init(false, mode, gsid, practice, game, myPlayer);

            // The intro sequence needs both the SHOW_INTRO setting and a non-practice game.
            if (Env.GetBoolean("SHOW_INTRO", false) && !practice)
            {
                gamePanel.start(playerHash);
            }

            Logger.info("gsid: " + gsid);

            setMoveTime(m.moveTime);

            long jackpot = m.jackpot;
            long pot = m.pot;

            gamePanel.setPot(pot);
            gamePanel.setJackpot(jackpot);
            gamePanel.setScore(0);
            // Each turn allows three rolls, and rollLeft counts them down in roll().
            setRollLeft(3);

            if (practice)
            {
                gamePanel.setAutoButtonSelected(false);
            }

            gamePanel.lockLeaveButton();

            // The dice-helper perk is offered only when it is the local player's turn. The
            // rollLeft < 3 argument tells the panel whether the dice have been rolled yet this
            // turn.
            gamePanel.activatePerks(currentPlayer, perkScoreHelper, perkBonusHelper, currentPlayer == myPlayer && perkDiceHelper, rollLeft < 3, currentPlayer == myPlayer, mode);
            gamePanel.updateCard();

            // Avatars are restored only in real-money turn mode. The flag is false here and true
            // in snoopOk and restore.
            if (getTurnMode() == TURN_MODE_REAL_MONEY)
                gamePanel.restoreAvatars(playerHash, false);

            // Arms the one-time points hint, then posts the jackpot chat line. That line fills
            // <jackpot> with the formatted amount and <points> with JACKPOT_TRIPPLE_POINTS for any
            // non-zero mode, or JACKPOT_NORMAL_POINTS for mode 0.
            oneTimeAnnouncement = true;

            // announcement - jackpot
            Env.GetChat().addInfoMessage(ChatType.GAME, Env.GetString("QUICK_CHAT_ANNOUNCEMENT_JACKPOT").Replace("<jackpot>", UIUtils.moneyToString(m.jackpot, false)).Replace("<points>", System.Convert.ToString(Env.GetInt(mode != 0 ? "JACKPOT_TRIPPLE_POINTS" : "JACKPOT_NORMAL_POINTS"))), new com.selmeren.util.support.Color(13938487u));
        }

        /// <summary>
        /// The server sends milliseconds and totalTime keeps whole seconds through integer
        /// division, so 30500 becomes 30. The timer is also switched back to its blue (normal)
        /// state.
        /// </summary>
        protected void setMoveTime(int time)
        {
            this.totalTime = time / 1000;
            gamePanel.setTotalGameTime(totalTime);
            gamePanel.TimerBecomeBlue();
        }

        /// <summary>
        /// Maps the round mode and turn mode to a GameMode. Casual plus queue gives NormalTurnBase.
        /// Casual plus real money gives Hybrid if the game says it is hybrid, or NormalRealTime if
        /// not. A non-casual mode gives the Triple variants. Any other turn mode gives Unknown.
        /// </summary>
        protected override GameMode checkGameMode()
        {
            if (mode == MODE_CASUAL)
            {
                if (getTurnMode() == TURN_MODE_QUEUE)
                {
                    return GameMode.NormalTurnBase;
                }
                else if (getTurnMode() == TURN_MODE_REAL_MONEY)
                {
                    return (Env.GetMyGame<YAGame>().IsHybrid()) ? GameMode.Hybrid : GameMode.NormalRealTime;
                }
            }
            else
            {
                if (getTurnMode() == TURN_MODE_QUEUE)
                {
                    return GameMode.TripleTurnBase;
                }
                else if (getTurnMode() == TURN_MODE_REAL_MONEY)
                {
                    return GameMode.TripleRealTime;
                }
            }

            return GameMode.Unknown;
        }

        /// <summary>
        /// Gives the turn to player id: clears the cursor, resets the clock and the three rolls,
        /// then selects the player. Selection waits 3000 in any non-zero mode and 0 in mode 0.
        /// </summary>
        public override void setCurrentPlayer(int id)
        {
            gamePanel.hideCursor();
            gamePanel.setTotalGameTime(totalTime);
            setRollLeft(3);
            this.selectCurrentPlayerImpl(playerHash.Get(id), mode != 0 ? 3000 : 0);

            // A snooper in real-money mode adopts the current player as its own view, and the
            // panel is re-initialised around that player.
            if (snoop && game.getTurnMode() == YAEngine.TURN_MODE_REAL_MONEY)
            {
                setMyPlayer(currentPlayer);

                gamePanel.init(true, mode, 0, playerHash, false, game, currentPlayer);
            }

            if (currentPlayer != myPlayer)
            {
                gamePanel.hideRollArrow();
            }

            // Lifts the input lock so the new turn can act.
            userLock = false;

            // The "whose turn" overlay is shown only in queue (turn-based) mode.
            if (game.getTurnMode() == YAEngine.TURN_MODE_QUEUE)
            {
                showTurnOverlay(currentPlayer);
            }

            moveStartTime = JavaSystem.currentTimeMillis();
        }

        /// <summary>
        /// A time of 1 or less shows LB_LOST_TURN, and anything larger shows LB_LOST_TURN_2. Both
        /// use the same caption and a single OK button.
        /// </summary>
        public override void loseMove(int time)
        {
            if (time <= 1)
            {
                new OverlayPanel(Env.GetString("LB_LOST_TURN_CAPTION"),
                          Env.GetString("LB_LOST_TURN"), new String[] { Env.GetString(DefaultKeySet.LB_OK) },
                          null, 300, null, null).showPanel(false);
            }
            else
            {
                new OverlayPanel(Env.GetString("LB_LOST_TURN_CAPTION"),
                          Env.GetString("LB_LOST_TURN_2"), new String[] { Env.GetString(DefaultKeySet.LB_OK) },
                          null, 300, null, null).showPanel(false);
            }
        }

        /// <summary>
        /// Holding a die passes -1 as the panel's second argument and then checks whether all dice
        /// are now held. Unholding passes three flags that are true only on the local player's
        /// turn, and the middle one also needs the client not to be snooping.
        /// </summary>
        public override void hold(SYAHoldMsg m)
        {
            if (m.hold)
            {
                gamePanel.hold(m.dieIndex, -1);

                checkAllDiceHolded();
            }
            else
            {
                gamePanel.unhold(m.dieIndex, perkDiceHelper && currentPlayer == myPlayer, currentPlayer == myPlayer && !snoop, currentPlayer == myPlayer);
            }
        }

        /// <summary>
        /// Reserve time is shown only in queue mode. Real-time rounds ignore it here.
        /// </summary>
        public override void reservedTime(int time)
        {
            if (game.getTurnMode() == YAEngine.TURN_MODE_QUEUE)
            { //only for tbg

                gamePanel.reservedTime(time);
            }
        }

        /// <summary>
        /// Asks whether to keep playing alone. Yes sends WANT_PLAY_ALONE and No sends
        /// DONT_WANT_PLAY_ALONE, matched by position to the two button labels and ids.
        /// </summary>
        public override void lastPlayerQuestion()
        {
            new OverlayPanel(Env.GetString("LB_LAST_PLAYER_OVERLAY_QUESTION"),
                    Env.GetString("LB_LAST_PLAYER_OVERLAY_QUESTION"),
                    new String[] { Env.GetString(DefaultKeySet.LB_YES), Env.GetString(DefaultKeySet.LB_NO) },
              new Msg[] { YAProtocol.WANT_PLAY_ALONE, YAProtocol.DONT_WANT_PLAY_ALONE }, 300, new int[] { OverlayPanel.ID_YES, OverlayPanel.ID_NO }, null).showPanel(false);
        }

        /// <summary>
        /// The base engine stores the jackpot first, and then the panel shows it.
        /// </summary>
        public override void setJackpot(long jackpot)
        {
            base.setJackpot(jackpot);
            gamePanel.setJackpot(jackpot);
        }

        /// <summary>
        /// Overwrites the local card from server data, read as m.card[column][row] over every
        /// column and all ROW_COUNT rows, and then sets each column's bonus count.
        /// </summary>
        public override void cardCorrection(SYACardCorrectionMsg m)
        {
            for (int i = 0; i < myPlayer.getCard().getColCount(); i++)
            {
                for (int j = 0; j < YACard.ROW_COUNT; j++)
                {
                    myPlayer.getCard().setValueForSnooper(i, j, m.card[i][j]);
                }

                myPlayer.getCard().setYathzeBonusCountForSnooper(i, m.bonusCount[i]);
            }
        }

        /// <summary>
        /// rollLeft == 3 marks the first roll of a turn, so the previous dice are cleared first.
        /// The count then drops 3→2→1→0 over the three rolls.
        /// </summary>
        public override void roll(SYARollMsg m)
        {
            if (rollLeft == 3)
            {
                gamePanel.resetDice();
            }

            rollLeft--;

            int playerId = m.playerId;

            YAPlayer player = playerHash.Get(playerId);

            // Dice are drawn in the rolling player's skin, and that player's card gets the new
            // dice before rollImpl animates them.
            gamePanel.setDiceSkin(player.getDieId());
            player.getCard().initDies(m.dice);
            rollImpl(m.dice, rollLeft, player.getId());
        }

        /// <summary>
        /// Applies the server-confirmed move for the current roller. card.move returns the points
        /// gained, which drive the share check, the chat line and the score display.
        /// </summary>
        public override void move(SYAMoveMsg m)
        {
            int playerId = m.playerId;

            YAPlayer player = playerHash.Get(playerId);
            int ptsDelta = player.getCard().move(m.col, m.row, false);
            // Sharing happens only for a positive score in the CARD_RowYahtzee row by the local
            // player. It uses the first die's face.
            if (m.row == YACard.CARD_RowYahtzee && player == Env.GetMe() && ptsDelta > 0)
            {
                YAShareScreen.shareRoyaldice(player.getCard().getDie(0));
            }
            gamePanel.hideTutorialArrow();
            gamePanel.afterCardFill(player);
            hideCup(player.getId());
            gamePanel.resetDice();

            Env.GetAudioSystem().play(Env.GetString("SD_WRITE_SCORE"), 1f, -1, 1, false, AudioSystem.SOUND);

            // Queue mode stops the turn timers once the move is in. Real-money mode also resets to
            // three rolls straight away.
            if (game.getTurnMode() == YAEngine.TURN_MODE_QUEUE)
            {
                gamePanel.stopTimers();
            }

            if (game.getTurnMode() == YAEngine.TURN_MODE_REAL_MONEY)
            {
                setRollLeft(3);
            }

            gamePanel.removeRoayldiceAnimation();

            // Reported points are ptsDelta times (column index + 1). For example, 25 points in
            // column index 2 are announced as 75. The row number is narrowed to a byte before it
            // is cast to CardRowType.
            playerHasPlayedCombination((CardRowType)(byte)m.row, player.Name, ptsDelta * (m.col + 1));

            afterMove(player);

            // Only the local player's move updates the score label and re-runs the all-held check.
            if (player != null && player == myPlayer && player.getCard() != null)
            {
                gamePanel.setScore(player.getCard().getTotalPoints());
                checkAllDiceHolded();
            }

            gamePanel.updateCard();
        }

        /// <summary>
        /// Applies a move by another player. The message dice are loaded into that card first, so
        /// move() scores against the dice the opponent actually had. Unknown player ids are
        /// ignored.
        /// </summary>
        public override void oppMove(SYAOppMoveMsg m)
        {
            int playerId = m.playerId;

            YAPlayer player = playerHash.Get(playerId);

            if (player != null)
            {
                player.getCard().initDies(m.dice);
                int ptsDelta = player.getCard().move(m.col, m.row, false);
                gamePanel.updateCard();

                // A portrait panel runs its own postOppMove step, while other panels use the same
                // afterCardFill as own moves.
                if (isHybridGamePanel())
                    (gamePanel as YAGamePanelPortrait).postOppMove(player);
                else
                    gamePanel.afterCardFill(player);

                playerHasPlayedCombination((CardRowType)(byte)m.row, player.Name, ptsDelta * (m.col + 1));

                afterMove(player);
            }
        }

        /// <summary>
        /// Posts "player scored X in row Y" to game chat, on the portrait panel only. The player is
        /// looked up by name, and the text colour follows that player's colour, with
        /// NORMAL_CHAT_ACTIONS_COLOR for any colour not listed.
        /// </summary>
        private void playerHasPlayedCombination(CardRowType row, String player, int points)
        {
            if (isHybridGamePanel())
            {
                String rowType = (gamePanel as YAGamePanelPortrait).GetCardRowTypeName(row);
                com.selmeren.util.support.Color chatTextColor;

                YAPlayer.PlayerColor color = (Env.GetPlayer(player) as YAPlayer).getColor();
                switch (color)
                {
                case YAPlayer.PlayerColor.Blue:
                    chatTextColor = Env.GetColor("NORMAL_CHAT_ACTION_COLOR_BLUE");
                    break;
                case YAPlayer.PlayerColor.Green:
                    chatTextColor = Env.GetColor("NORMAL_CHAT_ACTION_COLOR_GREEN");
                    break;
                case YAPlayer.PlayerColor.Orange:
                    chatTextColor = Env.GetColor("NORMAL_CHAT_ACTION_COLOR_ORANGE");
                    break;
                case YAPlayer.PlayerColor.Purple:
                    chatTextColor = Env.GetColor("NORMAL_CHAT_ACTION_COLOR_PURPLE");
                    break;
                default:
                    chatTextColor = Env.GetColor("NORMAL_CHAT_ACTIONS_COLOR");
                    break;
                }

                Env.GetChat().addInfoMessage(ChatType.GAME, Env.GetString("QUICK_CHAT_ACTION_PLAYER_HAS_PLAYED_COMBINATION").Replace("<playername>", player).Replace("<score>", System.Convert.ToString(points)).Replace("<scoreitem>", rowType), chatTextColor);
            }
        }

        /// <summary>
        /// Fills each player's first card column from server data, matched to players by seat
        /// index. Values below VALUE_EMPTY are skipped and keep the card's existing entry. Each
        /// card's total is then recalculated for column 0.
        /// </summary>
        public override void initCardMsg(SYAInitCardMsg m)
        {
            for (int i = 0; i < m.card.Length; i++)
            {
                YAPlayer player = getPlayerByIndex(i);

                for (int j = 0; j < YACard.ROW_COUNT; j++)
                {
                    int value = m.card[i][j];

                    if (value >= YACard.VALUE_EMPTY)
                    {
                        player.getCard().setValueForSnooper(0, j, value);
                    }
                }

                player.getCard().calcTotal(0);
            }

            gamePanel.updateCard();
        }

        /// <summary>
        /// Linear search of playerHash by seat index. It returns null when no player has that
        /// index.
        /// </summary>
        private YAPlayer getPlayerByIndex(int index)
        {
            return playerHash.Values.FirstOrDefault(player => player.getIndex() == index);
        }

        /// <summary>
        /// Builds the view for an observer joining a running round. The roster, cards, dice, timers
        /// and money are all rebuilt from the snapshot.
        /// </summary>
        public override void snoopOk(SYASnoopMsg m)
        {
            mode = m.mode;
            playerHash.Clear();

            for (int i = 0; i < m.players.Length; i++)
            {
                int playerId = m.players[i].id;
                String playerName = m.players[i].name;
                YAPlayer player = (YAPlayer)Env.GetPlayer(playerId);

                if (player == null)
                {
                    player = new YAPlayer(playerName);
                    player.setId(playerId);
                }

                player.init(mode, i, m.cups != null ? m.cups[i] : 0, m.dice != null ? m.dice[i] : 0);
                playerHash.Put(playerId, player);
                // An observer has no seat, so myPlayer stays null no matter which players are
                // listed.
                myPlayer = null;

                bool hasLeft = m.players[i].left;
                player.setLeft(hasLeft);

                int col_count = player.getCard().getColCount();
                int row_count = YACard.ROW_COUNT;

                for (int indexX = 0; indexX < col_count; ++indexX)
                {
                    for (int indexY = 0; indexY < row_count; ++indexY)
                    {
                        int value = m.players[i].card[indexX][indexY];
                        player.getCard().setValueForSnooper(indexX, indexY, value);
                    }

                    player.getCard().setYathzeBonusCountForSnooper(indexX, m.players[i].bonusCount[indexX]);
                }
            }

            currentPlayer = playerHash.Get(m.currentPlayerId);
            // The snapshot always carries exactly five dice values and five hold flags, copied
            // into local arrays.
            int[] dicesValues = new int[5];
            bool[] dicesHolded = new bool[5];

            for (int i = 0; i < 5; i++)
            {
                dicesValues[i] = m.diceValues[i];
                dicesHolded[i] = m.diceHolded[i];
            }

            // rollLeft is worked out from the rolls already made. A rollCount of 1 leaves 2, and 0
            // leaves 3, in which case the dice are hidden below.
            setRollLeft(3 - m.rollCount);

            long gsid = m.gsid;
            Logger.info(gsid);

            init(true, mode, gsid, false, Env.GetMyGame() as YAGame, currentPlayer);

            gamePanel.setDiceSkin(currentPlayer.getDieId());
            currentPlayer.getCard().initDies(dicesValues);

            long pot = m.pot;
            long jckpot = m.jackpot;

            gamePanel.setJackpot(jckpot);
            gamePanel.setPot(pot);

            if (rollLeft == 3)
            {
                gamePanel.hideDice();
            }

            setMoveTime(m.moveTime);

            // A non-negative currentTime is the value to sync the main turn timer to.
            if (m.currentTime >= 0)
                gamePanel.synchTimers((int)m.currentTime);

            selectCurrentPlayerImpl(currentPlayer, 0);

            // Queue mode shows the real reserve time. Other modes pass 0 so the label stays
            // visible.
            if (game.getTurnMode() == YAEngine.TURN_MODE_QUEUE)
                gamePanel.reservedTime(m.reserveTime);
            else
                gamePanel.reservedTime(0); // for avoid hide label in sngl mode

            // A negative currentTime is added to the reserve seconds. With reserveTime 20000 and
            // currentTime -5, 15 seconds remain, so the timer turns red and syncs to 15. If
            // nothing is left, no change is made.
            if (m.currentTime < 0 && m.reserveTime / 1000 + m.currentTime > 0)
            {
                gamePanel.TimerBecomeRed();
                gamePanel.synchTimers(m.reserveTime / 1000 + m.currentTime);
            }

            initDies(dicesValues, dicesHolded, currentPlayer.getId(), true);

            gamePanel.lockLeaveButton();

            if (getTurnMode() == TURN_MODE_REAL_MONEY)
                gamePanel.restoreAvatars(playerHash, true);

            gamePanel.updateCard();
        }

        public override void setScore(int score)
        {
            gamePanel.setScore(score);
        }

        /// <summary>
        /// Rebuilds the full round state for a seated player returning to a round in progress,
        /// including perks, cards, dice, timers, pot and jackpot.
        /// </summary>
        public override void restore(SYARestoreMsg m)
        {
            if (Env.LayoutType == LayoutType.PHONE)
            {
                Env.GetMe().lockBalance();
            }

            mode = m.mode;
            playerHash.Clear();
            int len = m.players.Length;

            for (int i = 0; i < len; i++)
            {
                int playerId = m.players[i].id;
                String playerName = m.players[i].name;
                YAPlayer player = (YAPlayer)Env.GetPlayer(playerId);

                if (player == null)
                {
                    player = new YAPlayer(playerName);
                    player.setId(playerId);
                }

                player.init(mode, i, m.cups != null ? m.cups[i] : 0, m.dice != null ? m.dice[i] : 0);
                playerHash.Put(playerId, player);

                if (player.getId() == Env.GetMe().getId())
                {
                    myPlayer = player;

                    // Here the perk flags and the perks dialog are restored only when ENABLE_PERKS
                    // is on.
                    if (Env.GetBoolean(DefaultKeySet.ENABLE_PERKS, false))
                    {
                        perkScoreHelper = ((m.players[i].perkMask & (1 << YAPerksPanel.PERK_1)) != 0);
                        perkBonusHelper = ((m.players[i].perkMask & (1 << YAPerksPanel.PERK_2)) != 0);
                        perkDiceHelper = ((m.players[i].perkMask & (1 << YAPerksPanel.PERK_3)) != 0);

                        client.getPerksDialog().restorePerks(m.players[i].perkMask);
                    }
                }

                bool hasLeft = m.players[i].left;
                player.setLeft(hasLeft);

                int col_count = player.getCard().getColCount();
                int row_count = YACard.ROW_COUNT;

                for (int indexX = 0; indexX < col_count; ++indexX)
                {
                    for (int indexY = 0; indexY < row_count; ++indexY)
                    {
                        int value = m.players[i].card[indexX][indexY];
                        player.getCard().setValueForSnooper(indexX, indexY, value);
                    }

                    player.getCard().setYathzeBonusCountForSnooper(indexX, m.players[i].bonusCount[indexX]);
                }
            }

            int[] dicesValues = new int[5];
            bool[] dicesHolded = new bool[5];

            for (int i = 0; i < 5; i++)
            {
                dicesValues[i] = m.diceValues[i];
                dicesHolded[i] = m.diceHolded[i];
            }

            setRollLeft(3 - m.rollCount);
            // Auto-roll is turned off on restore so no roll is fired on its own right after
            // reconnecting.
            gamePanel.setAutoButtonSelected(false);

            long gsid = m.gsid;
            Logger.info(gsid);

            init(false, mode, gsid, false, (Env.GetMyGame() as YAGame), myPlayer);

            setMoveTime(m.moveTime);

            // Only a positive currentTime syncs the timers. In real-money mode it is also stored
            // on the game.
            if (m.currentTime > 0)
            {
                gamePanel.synchTimers((int)m.currentTime);
                if (getTurnMode() == YAEngine.TURN_MODE_REAL_MONEY)
                {
                    (Env.GetMyGame() as YAGame).setCurrentTime(m.currentTime);
                }
            }
            // The current player is selected before the dice skin and dice values are applied, and
            // initDies then redraws the five dice with their hold flags.
            selectCurrentPlayerImpl(playerHash.Get(m.currentPlayerId), 0);
            gamePanel.setDiceSkin(playerHash.Get(m.currentPlayerId).getDieId());
            currentPlayer.getCard().initDies(dicesValues);

            long pot = m.pot;
            long jckpot = m.jackpot;

            gamePanel.setJackpot(jckpot);
            gamePanel.setPot(pot);

            gamePanel.updateCard();

            initDies(dicesValues, dicesHolded, currentPlayer.getId(), false);

            if (rollLeft == 3)
            {
                gamePanel.hideDice();
            }

            // The card cursor is shown only on the local player's turn after at least one roll.
            if (currentPlayer == myPlayer && rollLeft < 3)
            {
                gamePanel.showCursor();
            }

            gamePanel.lockLeaveButton();
            gamePanel.activatePerks(currentPlayer, perkScoreHelper, perkBonusHelper, currentPlayer == myPlayer && perkDiceHelper, rollLeft < 3, currentPlayer == myPlayer, mode);

            if (getTurnMode() == YAEngine.TURN_MODE_REAL_MONEY)
                gamePanel.restoreAvatars(playerHash, true);

            gamePanel.updateCard();
        }

        /// <summary>
        /// Shows a finished game's final cards read-only. Players are rebuilt with no cups or dice,
        /// init gets gsid -1, and the mode is forced to Hybrid.
        /// </summary>
        public override void showFinishedGame(SYAFinishedGameInfoMsg m, bool gameChannelReadOnly)
        {
            mode = m.mode;
            WaitingDialog.Hide();
            playerHash.Clear();
            int len = m.players.Length;

            for (int i = 0; i < len; i++)
            {
                int playerId = m.players[i].id;
                String playerName = m.players[i].name;
                YAPlayer player = (YAPlayer)Env.GetPlayer(playerId);

                if (player == null)
                {
                    player = new YAPlayer(playerName);
                    player.setId(playerId);
                }

                player.init(mode, i, 0, 0);
                playerHash.Put(playerId, player);

                if (player.getId() == Env.GetMe().getId())
                {
                    myPlayer = player;
                }

                int col_count = player.getCard().getColCount();
                int row_count = YACard.ROW_COUNT;

                for (int indexX = 0; indexX < col_count; ++indexX)
                {
                    for (int indexY = 0; indexY < row_count; ++indexY)
                    {
                        int value = m.players[i].card[indexX][indexY];
                        player.getCard().setValueForSnooper(indexX, indexY, value);
                    }

                    player.getCard().setYathzeBonusCountForSnooper(indexX, m.players[i].bonusCount[indexX]);
                }
            }


            init(false, mode, -1, false, (Env.GetMyGame() as YAGame), myPlayer);

            gameMode = GameMode.Hybrid;

            YAGamePanelPortrait portraitPanel = gamePanel as YAGamePanelPortrait;
            // Only the portrait panel has the finished-game view. Chat input and the mood button
            // are turned off when the game channel is read-only.
            if (portraitPanel != null)
            {
                portraitPanel.SetGamePanelUIModeByGameMode(gameMode);
                portraitPanel.ShowFinishedHybridGameInfo();

                Env.GetClient().contentPane.hybridChat.SetInputEnabled(!gameChannelReadOnly);
                portraitPanel.playerPanel.SetMoodButtonEnabled(!gameChannelReadOnly);
            }

            long pot = m.pot;

            gamePanel.setPot(pot);
            gamePanel.updateCard();

            if (rollLeft == 3)
            {
                gamePanel.hideDice();
            }

            if (currentPlayer == myPlayer && rollLeft < 3)
            {
                gamePanel.showCursor();
            }

            gamePanel.hideDice();
        }

        public override void playerWantNextRound(String name, bool want)
        {
        }

        /// <summary>
        /// Marks the player as gone, sets their next-round status to DONT_WANT_NEW_ROUND, and
        /// refreshes the card and panel.
        /// </summary>
        public override void playerLeaveTheGame(int playerId)
        {
            YAPlayer player = playerHash.Get(playerId);

            player.setLeft(true);
            int status = YAPlayer.DONT_WANT_NEW_ROUND;
            player.setWantNewRoundStatus(status);

            gamePanel.updateCard();
            gamePanel.playerLeft(player);
        }

        /// <summary>
        /// Ending the game closes any turn overlay still open.
        /// </summary>
        public override void endGame()
        {
            hideTurnOverlay();
        }

        public override void reset()
        {
        }

        /// <summary>
        /// Reads the local player's total from playerHash by their own id.
        /// </summary>
        public int getMyScore()
        {
            return playerHash.Get(Env.GetMe().getId()).getCard().getTotalPoints();
        }

        /// <summary>
        /// Length of one move in whole seconds, set by setMoveTime and reused by setCurrentPlayer
        /// to reset the clock.
        /// </summary>
        protected int totalTime;

        /// <summary>
        /// Holds the one turn overlay on screen, so the old one can be hidden before a new one is
        /// shown.
        /// </summary>
        private GameMessageOverlay messageOverlay;

        /// <summary>
        /// Portrait clients never show the overlay. When STORE_YOUR_TURN_MESSAGE is on, the user
        /// setting decides. Otherwise the client setting decides.
        /// </summary>
        public void showTurnOverlay(YAPlayer player)
        {
            if (Env.GetClient().IsPortrait)
            {
                return;
            }

            if ((Env.GetBoolean(DefaultKeySet.STORE_YOUR_TURN_MESSAGE, false)
                && !Env.GetBoolean(DefaultKeySet.USER_CFG_DONT_SHOW_WHO_TURNS, false))
                ||
                (!Env.GetBoolean(DefaultKeySet.STORE_YOUR_TURN_MESSAGE, false)
                && !Env.GetBoolean(DefaultKeySet.CLIENT_CFG_DONT_SHOW_WHO_TURNS, false)))
            {
                if (messageOverlay != null)
                {
                    messageOverlay.Hide();
                }

                messageOverlay = GameMessageOverlay.Create(player);
                messageOverlay.Show();
            }
        }

        public void hideTurnOverlay()
        {
            if (messageOverlay != null)
            {
                messageOverlay.Hide();
            }
        }

        public override void stopTimers()
        {
            gamePanel.stopTimers();
        }

        public override void resumeTimers()
        {
            gamePanel.resumeTimers();
        }

        public override void initCard(YAPlayer[] array)
        {
            gamePanel.initCard(array, mode, myPlayerIndex);
        }

        /// <summary>
        /// Enables the throw button only on the local player's turn when not snooping. On that turn
        /// it either auto-rolls or shows the roll arrow. Auto-roll needs the auto button selected
        /// and a VIP, SVIP or admin player.
        /// </summary>
        public override void selectCurrentPlayerImpl(YAPlayer player, int delay)
        {
            base.selectCurrentPlayerImpl(player, delay);

            gamePanel.setThrowButtonEnabled(player == myPlayer && !snoop);

            Logger.debug("selectCurrentPlayerImpl() = " + player.getName() + " button = " + (player == myPlayer && !snoop));

            gamePanel.setCurrentPlayer(player, delay);

            if (!snoop && player == myPlayer)
            {
                if (gamePanel.isAutoButtonSelected()
                    && (player.isVip() || player.isSVip() || player.isAdmin()))
                {
                    gamePanel.throwButtonPressed();
                }
                else
                {
                    gamePanel.showRollArrow();
                }
            }

            gamePanel.startTimers();

            // On the local player's real-money turn, the panel's current time is converted to
            // seconds and stored. For example, 45000 becomes 45.
            if (getTurnMode() == YAEngine.TURN_MODE_REAL_MONEY && player == Env.GetMe())
            {
                (Env.GetMyGame() as YAGame).setCurrentTime((int)gamePanel.getCurrentTime() / 1000);
            }
        }

        /// <summary>
        /// Prepares the next move: hides the cursor and dice, restores three rolls, enables
        /// throwing unless snooping, and may auto-roll under the same VIP, SVIP or admin rule as
        /// selectCurrentPlayerImpl.
        /// </summary>
        public override void nextMove()
        {
            gamePanel.hideCursor();
            gamePanel.hideDice();
            setRollLeft(3);
            gamePanel.setThrowButtonEnabled(!snoop);

            userLock = false;

            if (!snoop && gamePanel.isAutoButtonSelected())
            {
                if (myPlayer.isVip() || myPlayer.isSVip() || myPlayer.isAdmin())
                {
                    gamePanel.throwButtonPressed();
                }
            }
        }

        public override void onRoundFinished()
        {
            gamePanel.onRoundFinished();
        }

        /// <summary>
        /// Runs after every applied move, but only for the client's own game and not while
        /// snooping. It pushes place, score and a "name:points" entry into the game object and
        /// fires a change notice.
        /// </summary>
        public void afterMove(YAPlayer player)
        {
            if (game == Env.GetMyGame() && !snoop)
            {
                game.setMyPlace(gamePanel.getPlayerPlaceInRealtime((YAPlayer)Env.GetMe()));
                game.setMyScore(getMyScore());

                Env.GetMe().fireOnChange();

                // The game is marked finished only by the local player's move, when their card has
                // no moves left.
                if (player == Env.GetMe())
                {
                    game.setFinished(player.getCard().getMovesLeft() == 0);
                }

                game.SetPlayersData(player.Name + ":" + player.getCard().getTotalPoints());

                // The hint fires once the local score reaches 90% of the jackpot points. With 300
                // jackpot points the threshold is 270, so a score of 280 posts "20 points left"
                // and disarms the hint.
                if (oneTimeAnnouncement && player == Env.GetMe())
                {
                    var jackpotPoints = Env.GetInt(mode != 0 ? "JACKPOT_TRIPPLE_POINTS" : "JACKPOT_NORMAL_POINTS");
                    var myscore = getMyScore();
                    if (myscore >= jackpotPoints * .9f)
                    {
                        Env.GetChat().addInfoMessage(ChatType.GAME, Env.GetString("QUICK_CHAT_ANNOUNCEMENT_POINTS_LEFT_TO_WIN_JACKPOT").Replace("<xpoints>", System.Convert.ToString(jackpotPoints - myscore)), new com.selmeren.util.support.Color(13938487u));
                        oneTimeAnnouncement = false;
                    }
                }
            }
        }

        /// <summary>
        /// The panel counts as hybrid exactly when it is a YAGamePanelPortrait.
        /// </summary>
        private bool isHybridGamePanel()
        {
            return (gamePanel as YAGamePanelPortrait) != null;
        }

        /// <summary>
        /// Sets both the seat index and the player object, so later initCard calls mark this player
        /// as the viewer.
        /// </summary>
        public void setMyPlayer(YAPlayer p)
        {
            myPlayerIndex = p.getIndex();
            myPlayer = p;
        }
    }
}
