/*
 * Adapts the shared client listener to this dice game. It registers the game's protocol constants,
 * maps each state id to a game-specific state object, and creates YAGame and YAPlayer objects. It
 * also reacts to server messages about games, rounds, moves, results, perks and reloads. Almost
 * every handler branches on the PARTYMODE setting: in party mode it drives a YAEnginePartyMode and
 * often skips the base behaviour, otherwise it drives the normal engine and screens. roundResult
 * stores a round result in resultMsg and the inherited resultDialog, and showResult shows it,
 * either at once or after a two-second delay. Every lobby game-list change ends in
 * onGameListUpdate, which recounts real-time games.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System;
using com.selmeren.client;
using com.selmeren.client.content.chat;
using com.selmeren.client.content.dialogs;
using com.selmeren.client.content.dialogs.banking;
using com.selmeren.client.content.screens;
using com.selmeren.client.content.screens.main;
using com.selmeren.client.content.screens.main.game;
using com.selmeren.client.content.screens.main.game.gameresult;
using com.selmeren.client.content.screens.main.lobby;
using com.selmeren.client.data;
using com.selmeren.client.data.game;
using com.selmeren.client.data.player;
using com.selmeren.client.data.room;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.gui;
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.state;
using com.selmeren.client.tutorial;
using com.selmeren.nio;
using com.selmeren.util.geom;
using com.selmeren.util.support;
using games.renranex.client.engine;
using games.renranex.client.hybrid;
using games.renranex.client.panels;
using games.renranex.client.parts;
using games.renranex.common;
using games.renranex.common.cmd;
using DG.Tweening;

namespace games.renranex.client
{
    internal sealed class YAListener : ClientListener
    {
        /// <summary>
        /// The same object the base receives as parent, kept with its concrete PDClient type so
        /// engine, orientation and transaction-dialog calls need no cast.
        /// </summary>
        private readonly PDClient client;

        /// <summary>
        /// Last round result. It is set by roundResult and showPostResultImpl and cleared when a
        /// non-party FREE state is entered; showResult does nothing while it is null.
        /// </summary>
        protected SRoundResult resultMsg;

        public YAListener(PDClient parent)
            : base(parent, PDClient.PLAYER_MAX_COUNT)
        {
            client = parent;
            // Adds YAProtocol.consts to the base listener's protocol as soon as the listener
            // exists.
            addToProtocol(YAProtocol.consts);
        }

        protected override void installDefaults()
        {
            // Base defaults are installed first; the Put calls below then set this game's state
            // object for each listed id.
            base.installDefaults();

            // One shared entrance object is handed to most states, and terminal wraps it for both
            // move states, so whatever these objects hold is shared among all the states built on
            // them.
            var entrance = new YAStateGameCommon();
            var terminal = new BasicStateGameMove(entrance);

            stateMap.Put(State.FREE, new YAStateFree());
            stateMap.Put(State.GAME_ENTRANCE, new BasicStateGameEntrance(entrance));
            stateMap.Put(State.GAME_OPPNENT_MOVE, new YAStateGameOppMove(terminal));
            stateMap.Put(State.GAME_YOUR_TURN, new YAStateGameYouMove(terminal));
            stateMap.Put(State.GAME_ROUND_END, new YAStateGameRoundEnd(entrance));
            stateMap.Put(State.GAME_ROUND_START, new YAStateGameRoundStart(entrance));
            stateMap.Put(State.GAME_SNOOPING, new YAStateSnooping(entrance));
            stateMap.Put(State.NO_BANK, new YAStateNoBank());
            stateMap.Put(State.TUTORIAL, new YAStateTutorial(entrance));
            stateMap.Put(State.GAME_QUICK_JOIN, new YAStateGameQueue());
        }

        protected override BasicPlayer createPlayer(int id)
        {
            // Server players are built by id and buddies by name. Both factories return YAPlayer,
            // the type read back through Env.GetMe<YAPlayer>() in the result handlers.
            return new YAPlayer(id);
        }

        protected override BasicPlayer createBuddy(string name)
        {
            return new YAPlayer(name);
        }

        public void showJackpotMessage(SYAShowJackpotMsg m)
        {
            // UIUtils.format receives placeholder/value pairs: "<player>" is followed by the
            // winner's name, and "<jackpot>" by the balance formatted by moneyToString.
            string msg = UIUtils.format(Env.GetString("LB_PLAYER_WON_JACKPOT"), new string[]{
                "<player>", m.name,
                "<jackpot>", UIUtils.moneyToString(m.balance, false)
            });
            // The red lobby chat line is posted for every client that receives the message.
            Env.GetChat().addInfoMessage(new object[]{
                ChatType.LOBBY,
                msg,
                Color.red
            });

            // Only the winner, whose own name equals the message name, also gets the jackpot
            // screen.
            if (Env.GetMe().Name == m.name)
            {
                YAShareScreen.showJackpotScreen(m.balance);
            }
        }

        protected internal override BasicGame createGame(int id)
        {
            var game = new YAGame(id);

            // In party mode every new game starts in mode 0; a later MODE update through
            // updateGame can still change it.
            if (Env.GetBoolean("PARTYMODE"))
            {
                game.setMode(0);
            }

            return game;
        }

        protected override JoinOfferDialog getJoinOfferDialog(BasicPlayer player, BasicGame game)
        {
            return YAJoinOfferDialog.Create(player, game);
        }

        protected internal override void updateGame(BasicGame game, int id, string value)
        {
            // Every listed field id parses value with int.Parse, which throws FormatException on
            // non-numeric text, and casts game to YAGame, the type createGame produces. FINISHED
            // is true only for "1", so "0" or "2" both give false.
            switch (id)
            {
                case SAddGame.MODE:
                    ((YAGame)game).setMode(int.Parse(value));
                    break;

                case SAddGame.JOIN:
                    ((YAGame)game).setJoinPrice(int.Parse(value));
                    break;

                case SAddGame.TURN_MODE:
                    ((YAGame)game).setTurnMode(int.Parse(value));
                    break;

                case SAddGame.MY_PLACE:
                    ((YAGame)game).setMyPlace(int.Parse(value));
                    break;

                case SAddGame.MY_SCORE:
                    ((YAGame)game).setMyScore(int.Parse(value));
                    break;

                case SAddGame.FINISHED:
                    ((YAGame)game).setFinished(int.Parse(value) == 1);
                    break;

                case SAddGame.CURRENT_TIME:
                    ((YAGame)game).setCurrentTime(int.Parse(value));
                    break;

                // The player data is passed on as the raw string, unparsed.
                case SAddGame.YAHTZEE_PLAYER_DATA:
                    ((YAGame)game).SetPlayersData(value);
                    break;

                case SAddGame.NUM_HUMAN:
                    // A change in the human count is stored by the base first, then the real-time
                    // game count is recomputed.
                    base.updateGame(game, id, value);
                    onGameListUpdate();
                    break;

                default:
                    base.updateGame(game, id, value);
                    break;
            }
        }

        protected override void initData()
        {
            base.initData();

            // With the jackpot enabled, the configured jackpot fee string is added as an extra fee
            // to the current transaction dialog after the base has initialised its data.
            if (Env.GetBoolean("JACKPOT_ENABLE"))
            {
                client.getCurrentTransactionDialog().addExtraFee(Env.GetString("JACKPOT_FEE"));
            }
        }

        public override void joinSuccessful(Message m)
        {
            base.joinSuccessful(m);

            if (client.IsTransactionWindowEnabled())
            {
                // The perks dialog is used only when perks are enabled globally and the joined
                // game does not disable them; the join is then opened with that game's join price.
                client.usePerksDialog(Env.GetBoolean(DefaultKeySet.ENABLE_PERKS) && !Env.GetMyGame().isDisablePerks());
                client.getCurrentTransactionDialog().joinGame(Env.GetMyGame().getJoinPrice());
            }
            else
            {
                // Without a transaction window the join is settled directly by sending a
                // CPayTransaction for the player's game id with 0 as its second argument.
                Env.GetClient().addMsg(new CPayTransaction(Env.GetMe().getGameId(), 0));
            }
        }

        public override void setState(int stateId)
        {
            // Party mode bypasses base.setState entirely. It clears all buttons, then stores the
            // id and looks up the state object itself, so stateId and state must be set here
            // before the switch.
            if (Env.GetBoolean("PARTYMODE"))
            {
                setButtons(0);
                this.stateId = stateId;
                state = stateMap.Get(this.stateId);

                switch (this.stateId)
                {
                    case State.NO_BANK:
                        client.contentPane.hideGameChat();
                        client.contentPane.hideGamePanel();
                        showBankOfflineScreen();
                        break;

                    case State.FREE:
                        // Leaving to FREE in party mode drops the player's game id to -1 but stays
                        // on the game screen.
                        Env.GetMe().setGameId(-1);
                        client.contentPane.showScreen(GameScreenType.GAME);
                        break;

                    case State.GAME_ENTRANCE:
                    case State.GAME_ROUND_START:
                    case State.GAME_ROUND_END:
                        // break GameFinishedAnimation if it's still playing:
                        if (gameFinishedAnimation != null)
                        {
                            // The running animation is fast-forwarded and dropped, so the next
                            // showResult builds a fresh one.
                            gameFinishedAnimation.fastForward();
                            gameFinishedAnimation = null;
                        }
                        hideBankOfflineScreen();
                        contentPane.showScreen(ScreenType2.MAIN);
                        if (Env.GetBoolean(DefaultKeySet.ENABLE_PERKS))
                        {
                            Env.GetClient().getPerksDialog().hideDialog();
                        }
                        break;
                }
                return;
            }
            base.setState(stateId);
            switch (stateId)
            {
                // Non-party FREE ends and clears the engine and forgets the last result. It then
                // enables the lobby buttons, combined as bit flags with |.
                case State.FREE:
                    if (client.getEngine() != null)
                    {
                        client.getEngine().endGame();
                    }
                    client.clearEngine();
                    resultMsg = null;
                    setButtons(btPractice | btCreate | btJoin | btSnoop | btOk | btInvite | btPlSnoop);
                    break;

                case State.GAME_ENTRANCE:
                    setButtons(btClose | btInvite);
                    break;

                // These states keep whatever buttons the previous state left.
                case State.GAME_YOUR_TURN:
                case State.GAME_OPPNENT_MOVE:
                case State.GAME_ROUND_START:
                    break;

                case State.GAME_ROUND_END:
                    // Round end stops the engine's game but keeps the engine itself, unlike FREE,
                    // because showResult later calls getEngine().onRoundFinished().
                    if (client.getEngine() != null)
                    {
                        client.getEngine().endGame();
                    }
                    setButtons(0);
                    break;

                case State.GAME_SNOOPING:
                    setButtons(0);
                    break;
            }
        }

        public override void gameStarted(string gameType)
        {
            // In party mode game start has no effect here. Otherwise the leave button is ORed into
            // the existing buttons, keeping the others.
            if (!Env.GetBoolean("PARTYMODE"))
            {
                client.contentPane.showScreen(GameScreenType.GAME);
                setButtons(getButtons() | btLeave);
                onGameListUpdate();
            }
        }

        public override void newRound(Msg m)
        {
            if (!Env.GetBoolean("PARTYMODE"))
            {
                // The previous result is hidden before the new round is handed to the client, and
                // the message is cast to SYANewRoundMsg.
                hideResultDialog();
                client.newGame((SYANewRoundMsg)m);
                onGameListUpdate();
                TrackerAWS.IngameEvent(Evt.ROUND_STARTED, EvtLoc.INGAME, YAEngine.GetGameInfoForTracker());
                // Counts rounds since the last loading, because postLoadingActions resets it to 0;
                // after three rounds the stored value is 3.
                Env.SetUserValue(DefaultKeySet.USER_CFG_PLAYED_GAMES_IN_A_ROW, Env.GetInt(DefaultKeySet.USER_CFG_PLAYED_GAMES_IN_A_ROW) + 1);
            }
        }

        public override void oppMakeMove(Msg m)
        {
            if (!Env.GetBoolean("PARTYMODE"))
            {
                // The message payload is the id of the player whose turn begins.
                client.getEngine().setCurrentPlayer(((Msg.Int)m).Value);
            }
        }

        /// <summary>
        /// In party mode the player's turn starts a party round; otherwise the engine marks the
        /// local player as current.
        /// </summary>
        public override void youMakeMove(Msg m)
        {
            if (Env.GetBoolean("PARTYMODE"))
            {
                ((YAEnginePartyMode)client.getEngine()).startRound();
            }
            else
            {
                client.getEngine().setCurrentPlayer(Env.GetMe().getId());
            }
        }

        /// <summary>
        /// Empty override: opponent move messages trigger no action in this listener.
        /// </summary>
        public override void oppMove(Msg m)
        {
        }
        
        /// <summary>
        /// Empty override: moves seen while snooping trigger no action here.
        /// </summary>
        public override void snoopMove(Msg m)
        {
        }

        public override void gameFinishedNotify(SGameFinishedNotify m)
        {
            base.gameFinishedNotify(m);

			if( m != null )
			{
				// The last game counts as won only when money is greater than 0, so a result of 0
				// is recorded as not won.
				Env.GetMe<YAPlayer>().setWonLatestPlayedGame(m.money > 0);
				// The rating prompt appears only when the lobby and its home screen are both
				// visible.
				if( Env.GetClient().contentPane.isScreenVisible(MainScreenType.LOBBY) &&
				  Env.GetClient().contentPane.isScreenVisible(LobbyScreenType.HOME) )
				{
					YAHomeScreen.RateOurApplication();
				}
			}
        }

        public override void roundResult(Msg m)
        {
            base.roundResult(m);
            
            resultMsg = (SRoundResult)m;

            // Only the entry whose name equals the local player's name updates the win flag, again
            // with gainMoney > 0.
            foreach (SRoundResult.Entry entry in resultMsg.players)
            {
                if( entry.name == Env.GetMe().Name)
                {
					Env.GetMe<YAPlayer>().setWonLatestPlayedGame( entry.gainMoney > 0 );
                }
            }


            // In portrait the portrait game panel shows the result from the message cast to
            // SYARoundResult. resultMsg stays set, but showResult is not called on this path.
            if (client.IsPortrait)
            {
                var panel = Env.GetClient<PDClient>().getEngine().GetGamePanel() as YAGamePanelPortrait;
                if (panel != null)
                {
                    panel.ShowResultScreen((SYARoundResult)m);
                }
            }
            else
            {
                // The pending personal result is attached before the result screen is initialised
                // with the message.
                resultMsg.personalRoundResult = personalRoundResultMsg;
                resultDialog = Env.GetClient().contentPane.gameResultScreen;
                Env.GetClient().contentPane.gameResultScreen.init(resultMsg);
                // The two-second delay happens only when real-time mode is enabled, the engine is
                // in real-time turn mode and its result screen is already visible; any other case
                // shows the result at once.
                if (Env.GetBoolean(DefaultKeySet.ENABLE_REAL_TIME_MODE) && getEngine().getTurnMode() == YAGame.REALTIME_MODE && getEngine().resultScreenIsVisible())
                {
                    TweenMax.delayedCall(2, showResult);
                }
                else
                {
                    showResult();
                }
            }
        }

        public void showResult()
        {
            // Both a dialog and a stored result are required, so a delayed call after FREE has
            // cleared resultMsg does nothing.
            if (resultDialog != null && resultMsg != null)
            {
                if (Env.GetBoolean("PARTYMODE"))
                {
                    Env.GetClient().contentPane.showScreen(GameScreenType.GAME_RESULTS);
                    Env.GetClient().contentPane.gameResultScreen.startAnimations();
                }
                else
                {
                    // The animation is stored in gameFinishedAnimation so a later state change can
                    // fast-forward it.
                    gameFinishedAnimation = new GameFinishedAnimation(resultMsg, new Dimension(617, 666));
                }
                resultDialog.showPanel();
                if (getPlayerState() == State.GAME_SNOOPING)
                {
                    // Snoopers watch results without acting on them, so the result buttons are
                    // hidden.
                    resultDialog.hideButtons();
                }
                // The personal result is consumed here so it is not attached to the next round's
                // result.
                personalRoundResultMsg = null;
                getEngine().onRoundFinished();
            }
        }

        /// <summary>
        /// Shows a result after the fact, reusing roundResult's landscape steps. It always switches
        /// to the results screen, starts the animations and hides the buttons, and it does not
        /// notify the engine.
        /// </summary>
        protected override void showPostResultImpl(SRoundResult m)
        {
            if (client.IsPortrait)
            {
                // do NOT show round result screen!
                return;
            }

            this.resultMsg = m;
            resultMsg.personalRoundResult = personalRoundResultMsg;
            resultDialog = Env.GetClient().contentPane.gameResultScreen;
            client.contentPane.gameResultScreen.init(resultMsg);
            client.contentPane.showScreen(GameScreenType.GAME_RESULTS);
            client.contentPane.gameResultScreen.startAnimations();
            resultDialog.showPanel();
            resultDialog.hideButtons();
            personalRoundResultMsg = null;
        }

        public override void snoopOk(Msg msg)
        {
            // The cast happens before the party check, so it runs in both modes.
            SYASnoopMsg snoopMsg = (SYASnoopMsg) msg;
            if (!Env.GetBoolean("PARTYMODE"))
            {
                // The snooped game becomes the current game before the client builds its view from
                // the message.
                setGameID(snoopMsg.gameId);
                hideResultDialog();
                client.snoopOk(snoopMsg);
                client.contentPane.showGameChat(false, -1);
                client.contentPane.showScreen(GameScreenType.GAME);
                // The de-snoop button is added to the existing buttons.
                setButtons(getButtons() | btDeSnoop);
            }
        }

        public YAEngine getEngine()
        {
            return client.getEngine();
        }

        protected internal override bool isPrintable(int msgid)
        {
            // With debug logging every message id is printable; otherwise only the three listed
            // ids are excluded.
            if (Env.GetBoolean("DEBUG_LOGGING"))
                return true;

            switch (msgid)
            {
                case 140:
                case 408:
                case 503:
                    return false;

                default:
                    return true;
            }
        }

        public void joinPartyMode()
        {
            // The game id must be set before the state switch, and the engine is reset last.
            setGameID(Env.GetMe().getGameId());
            setState(State.GAME_ENTRANCE);
            client.getEngine().reset();
        }

        public override void setGameID(int gameID)
        {
            // In party mode the player's game id and Env's current game are set directly from
            // Env.GetGame, without the base logic.
            if (Env.GetBoolean("PARTYMODE"))
            {
                Env.GetMe().setGameId(gameID);
                BasicGame game = Env.GetGame(gameID);
                Env.INSTANCE.setMyGame(game);
            }
            else
            {
                base.setGameID(gameID);
            }
        }

        public override void postReloadingActions()
        {
            base.postReloadingActions();

            if (Env.GetBoolean("PARTYMODE") && client != null)
            {
                // Panel re-login actions need an engine; the CJoin below is sent even when there
                // is none.
                if (client.getEngine() != null)
                {
                    ((YAEnginePartyMode)client.getEngine()).getGamePanel().postReloginActions();
                }

                client.addMsg(new CJoin(326, -1, -1));
            }
        }

        public override void postLoadingActions()
        {
            base.postLoadingActions();

            if (Env.GetBoolean("PARTYMODE"))
            {
                // Remembers which lobby type was last loaded. Outside party mode it saves the
                // current room's address and port instead.
                Env.SetUserValue(DefaultKeySet.USER_CFG_LAST_LOBBY_TYPE, "partyMode");
            }
            else
            {
                Room currentRoom = Env.GetRoomList().getCurrentRoom();
                YAEngine.SaveLastNormalRoom(currentRoom.address, currentRoom.port);
            }

            // The launch count starts at 1 when absent and is incremented otherwise, so the third
            // loading stores 3.
            if (Env.Exists("USER_CFG_APP_LAUNCH_COUNT"))
            {
                Env.SetUserValue(DefaultKeySet.USER_CFG_APP_LAUNCH_COUNT, Env.GetInt(DefaultKeySet.USER_CFG_APP_LAUNCH_COUNT) + 1);
            }
            else
            {
                Env.SetUserValue(DefaultKeySet.USER_CFG_APP_LAUNCH_COUNT, 1);
            }

            // Restarts the consecutive-round counter that newRound increments.
            Env.SetUserValue(DefaultKeySet.USER_CFG_PLAYED_GAMES_IN_A_ROW, 0);
        }

        public override void restoreGame(Msg msg)
        {
            SYARestoreMsg m = (SYARestoreMsg)msg;

            // The restored game becomes current before the client rebuilds it from the message.
            setGameID(m.gameId);
            hideResultDialog();
            client.restore(m);
            client.contentPane.showGameChat(true, -1);
            client.contentPane.showScreen(GameScreenType.GAME);

            // The waiting dialog is hidden only after the restored game is on screen.
            WaitingDialog.Hide();
        }

        public void showFinishedGame(SYAFinishedGameInfoMsg msg)
        {
            // Both times become whole days since the epoch: the clock in milliseconds is divided
            // by 1000, and msg.time is read as seconds. With a limit of 5, day 19500 against day
            // 19493 gives 7 > 5, so the channel is read-only, while a difference of exactly 5 is
            // not.
            TimeSpan currentTime = TimeSpan.FromSeconds(JavaSystem.currentTimeMillis() / 1000f);
            TimeSpan gameTime = TimeSpan.FromSeconds((double)msg.time);
            bool isGameChannelReadonly = currentTime.Days - gameTime.Days > Env.GetInt(DefaultKeySet.GAME_CHANNEL_IS_READONLY_AFTER_X_DAYS);

            client.contentPane.showGameChat(true, (int) msg.gsid);
            client.contentPane.showScreen(GameScreenType.GAME);
            client.showFinishedGame(msg, isGameChannelReadonly);
        }

        public override void personalRoundResult(SPersonalRoundResultMsg m)
        {
            base.personalRoundResult(m);
            // In party mode the personal result is also forwarded to the party game panel after
            // the base handles it.
            if (Env.GetBoolean("PARTYMODE"))
            {
                YAEnginePartyMode engine = (YAEnginePartyMode)getEngine();
                IYAGamePanelPartyMode panel = engine.getGamePanel();
                panel.personalRoundResult(m);
            }
        }

        protected internal override BasicGame createTutorialGame()
        {
            YAGame game = (YAGame)base.createTutorialGame();
            // Tutorial games are set up with two players.
            initTutorialPlayers(game, 2);
            return game;
        }

        protected override AbstractTutorialEngine createTutorial()
        {
            return new YATutorialEngine();
        }

        protected override void tutorialFalseAction(Msg userAction)
        {
            ((YATutorialEngine)tutorial).falseAction(userAction);
        }

        protected override void tutorialActionAccepted(Msg userAction)
        {
            ((YATutorialEngine)tutorial).trueAction(userAction);
            base.tutorialActionAccepted(userAction);
        }


        protected internal override PerksDialog createPerksDialog()
        {
            // The four arrays are parallel, and index i describes one perk. Titles are passed as
            // keys, while tooltips are already resolved strings.
            string[] titles = new string[] { "LB_SCORE_HELPER", "LB_BONUS_HELPER", "LB_DICE_HELPER" };
            string[] tooltips = new string[] { Env.GetString("LB_SCORE_HELPER_INFO"), Env.GetString("LB_BONUS_HELPER_INFO"), Env.GetString("LB_DICE_HELPER_INFO") };
            string[] buttons = new string[] { "button_perk_score_helper", "button_perk_bonus_helper", "button_perk_dice_helper" };
            int[] prices = new int[] {Env.GetInt("SCORE_HELPER_PRICE"), Env.GetInt("BONUS_HELPER_PRICE"), Env.GetInt("DICE_HELPER_PRICE") };
            PerksDialog perksDialog = new PerksDialog();
            perksDialog.initPerks(titles, tooltips, buttons, prices);
            return perksDialog;
        }

        public override void activatePerks(bool[] perks)
        {
            if (client.getEngine() != null)
            {
                // Perk activation is dropped when no engine exists.
                client.getEngine().activatePerks(perks);
            }
        }

        public override void onScenePaused()
        {
            // Pausing the scene stops engine timers and resuming restarts them; both do nothing
            // without an engine.
            if (client.getEngine() != null)
            {
                client.getEngine().stopTimers();
            }
        }

        public override void onSceneResumed()
        {
            if (client.getEngine() != null)
            {
                client.getEngine().resumeTimers();
            }
        }

        public override void updatePlayerGame(SUpdatePlayerGame m, bool playerSound)
        {
            // The incoming sound flag is ignored: sound plays only outside party mode.
            base.updatePlayerGame(m, !Env.GetBoolean("PARTYMODE") );
        }

        public override void afterReloading()
        {
            // The cgd object is reinitialised after a reload only when both it and the client
            // exist.
            if (client != null && client.cgd != null)
            {
                client.cgd.reinit();
            }
        }

        public override void addGame(SAddGame m)
        {
            // Every add or remove of a game is followed by a recount of real-time games.
            base.addGame(m);
            onGameListUpdate();
        }

        public override BasicGame removeGame(int gameId)
        {
            BasicGame game = base.removeGame(gameId);
            onGameListUpdate();

            return game;
        }

        public override void showLeaveDialog()
        {
            if (client.IsPortrait)
            {
                // The portrait dialog is built only when none exists, so repeated calls show
                // nothing new while one is open.
                if (leaveDialog == null)
                {
                    if (Env.GetBoolean("PARTYMODE"))
                    {
                        leaveDialog = new OverlayPanel(
                            Env.GetString(DefaultKeySet.LB_LEAVE_TITLE),
                            Env.GetString(DefaultKeySet.LB_LEAVE_ANSWER),
                            new string[] { Env.GetString(DefaultKeySet.LB_YES), Env.GetString(DefaultKeySet.LB_NO) },
                            null,
                            260,
                            new int[] { 1, 0 },
                            new[] { (Action)delegate
                                    {
                                        // Yes action in party mode: leaving from the waiting menu
                                        // is tracked with the round price, leaving from play with
                                        // game info, and the panel then switches to a normal room.
                                        YAEnginePartyMode engine = (YAEnginePartyMode)getEngine();
                                        YAGamePanelPortraitPartyMode panel = (YAGamePanelPortraitPartyMode)engine.getGamePanel();
                                        if (panel.Menu.IsWaitingMenu)
                                            TrackerAWS.WaitingMenuEvent(Evt.LEAVE_GAME, panel.RoundPrice);
                                        else
                                            TrackerAWS.IngameEvent(Evt.LEAVE_GAME, EvtLoc.INGAME_MENU, YAEngine.GetGameInfoForTracker());

                                        engine.getGamePanel().switchToNormalRoom();
                                    }, delegate { leaveDialog = null; } }
                            );
                    }
                    else
                    {
                        // Outside party mode the buttons map to the leave-game and continue
                        // message ids, and only a tracking action is attached.
                        leaveDialog = new OverlayPanel(
                            Env.GetString(DefaultKeySet.LB_LEAVE_TITLE),
                            Env.GetString(DefaultKeySet.LB_LEAVE_ANSWER),
                            new[] { Env.GetString(DefaultKeySet.LB_YES), Env.GetString(DefaultKeySet.LB_NO) },
                            new[]{Protocol.MC_LEAVE_GAME, Protocol.MUI_CONTINUE},
                            260,
                            new int[] { 1, 0 },
                            new[] { (Action)delegate { TrackerAWS.IngameEvent(Evt.LEAVE_GAME, EvtLoc.INGAME_MENU, YAEngine.GetGameInfoForTracker()); } }
                            );
                    }
                    leaveDialog.showPanel(false);
                }
            }
            else
            {
                base.showLeaveDialog();
            }
        }

        protected void onGameListUpdate()
        {
            // Every list item is cast to YAGame. A game counts only when it is in real-time mode,
            // is one of the player's long games and is visible to all, so three such games push 3.
            LinkedList<BasicGame> games = Env.GetGamesList().getItems();
            int numRealGames = 0;
            foreach (var game in games)
            {
                var g = (YAGame)game;
                if ((g.getTurnMode() == YAGame.REALTIME_MODE) && Env.GetClient().listener.isMyLongGame(g.getId()) && g.isVisibleToAll())
                {
                    numRealGames++;
                }
            }
            // Portrait shows the count on the hybrid content pane, landscape on the home screen
            // view.
            if (Env.GetClient().IsPortrait)
            {
                ((YAContentPaneHybrid)client.contentPane).SetRealGameNumber(numRealGames);
            }
            else
            {
                ((YAHomeScreenView)client.contentPane.homeScreen.getView()).SetRealGameNumber(numRealGames);
            }
        }

        public bool checkIfRealGameAvailable()
        {
            // The stored open-games list is split on "|", and only tokens longer than 3 characters
            // count. For "12345|ab|67890" the count is 2, and 2 < 10 returns true with the default
            // maximum.
            string activeGames = Env.GetString(DefaultKeySet.USER_CFG_OPEN_LONG_GAMES);
            int numActualGames = 0;
            StringTokenizer st = new StringTokenizer(activeGames, "|");
            while (st.hasMoreTokens())
            {
                string nextToken = st.nextToken();
                if (nextToken.Length > 3)
                    numActualGames++;
            }
            // An empty list counts 0 games, so a new real-time game is allowed whenever the
            // maximum is above 0.
            return (numActualGames < Env.GetInt(DefaultKeySet.REAL_TIME_GAME_MAX_NUMBER,10));
        }
    }
}
