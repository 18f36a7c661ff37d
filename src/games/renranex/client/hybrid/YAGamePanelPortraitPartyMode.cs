/*
 * Runs the portrait party-mode game screen. Server-driven calls (Init, setRoundSettings, synch,
 * startRound, setTop13, setScoreMsg, roundResult) update a shared set of round flags: boughtRound,
 * superRound, roundStarted, isTutorial and printedRoundStarted. The same calls drive the card, the
 * two countdowns, the buy-cards panel and the overlays that the view owns. Init must run first,
 * because every overlay and the buy-cards part is reached through CurrentView, which Init sets.
 * Flags set by earlier calls decide which buy screen, timer action and chat line later calls
 * produce, and roundResult clears boughtRound, superRound and roundStarted for the next round.
 */
using System.Collections.Generic;
using System.Linq;
using com.selmeren.client;
using com.selmeren.client.data;
using com.selmeren.client.data.list;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.data.player;
using games.renranex.client;
using games.renranex.client.parts;
using UnityEngine;
using com.selmeren.client.content.chat;
using UnityEngine.UI;
using com.selmeren.client.gui;
using com.selmeren.util.support;
using games.renranex.client.panels.partymode;
using games.renranex.client.engine;
using games.renranex.common.cmd;
using com.selmeren.client.data.tracking.aws;
using System;
using com.selmeren.client.content.dialogs;
using com.selmeren.util;
using games.renranex.client.panels;
using DG.Tweening;
using Color = com.selmeren.util.support.Color;

namespace games.renranex.client.hybrid {

    public class YAGamePanelPortraitPartyMode : YAGamePanelPortrait, ItemListener, IYAGamePanelPartyMode {

        /// <summary>
        /// Compared against each room's type in switchToNormalRoom when choosing a room to move to.
        /// </summary>
        private const int ROOM_CLASSIC = 41206;
        private const int ROOM_PARTY = 514374;

        public YAGamePanelPortraitPartyMode() : base()
        {
            // Registering here makes itemChanged run whenever the local player item changes, which
            // keeps the balance label in the view current.
            Env.GetMe().addListener(this);
        }

        public YAPlayer MyPlayer { get; private set; }

        public long RoundPrice
        {
            get { return roundPrice; }
        }

        /// <summary>
        /// Init sets this to true, synch replaces it with the server's value and roundResult clears
        /// it. While a round is being played the buy panel is visible only when this is false, and
        /// it also picks between the buy-started and buy-waiting screens.
        /// </summary>
        protected bool boughtRound = false;
        /// <summary>
        /// Taken from setRoundSettings. startRound and startTutorialRound use it to seed the
        /// countdowns.
        /// </summary>
        protected int roundTime = 0;
        protected long roundPrice = 0;
        protected long jackpotLimit = 0;
        /// <summary>
        /// Taken from setRoundSettings. It seeds the buy panel's time in buyRoundStarted and in
        /// synch's non-bought branches.
        /// </summary>
        protected int buyRoundTime = 0;
        protected bool superRound = false;
        /// <summary>
        /// Keeps the round-started chat line in synch's play branch to one print. A tutorial round
        /// sets it in advance, so that line is never printed after a tutorial.
        /// </summary>
        protected bool printedRoundStarted = false;
        /// <summary>
        /// Set by startRound and startTutorialRound and cleared by roundResult. setTop13 syncs
        /// timers only while it is true, and buyCardsButton shows its warning only while it is
        /// true.
        /// </summary>
        private bool roundStarted = false;
        /// <summary>
        /// When true, the no-spins-left screen and the roll arrow are suppressed.
        /// </summary>
        protected bool isTutorial = false;
        private YAEnginePartyMode engineParty;
        private PDClient client;
        private SPersonalRoundResultMsg personalRoundResultMsg;
        private ConfirmDialog confirmDialog;
        private YAGamePanelPortraitPartyModeView CurrentView;
        public YACardPortraitPartyMode CardPortraitPartyMode { get; private set; }
        private int[] moneyIconsPositions = { 75, 65, 53, 35 };

        /// <summary>
        /// Loads the party-mode prefab and returns its view component. Init later casts View back
        /// to the party-mode view type, so the prefab must carry that component.
        /// </summary>
        protected override YAGamePanelPortraitView CreateView()
        {
            return Env.GetPrefab2("PartyMode/YAGamePanelPartyModePortrait").GetComponent<YAGamePanelPortraitPartyModeView>();
        }

        /// <summary>
        /// Calls the base Init first so that View exists before the cast. MyPlayer is assigned
        /// before CurrentView.Init receives this presenter. boughtRound starts as true until synch
        /// reports the real value.
        /// </summary>
        public void Init(YAEnginePartyMode engine, PDClient client)
        {
            Init(engine);
            CurrentView = (YAGamePanelPortraitPartyModeView)View;
            engineParty = engine;
            this.client = client;
            isTutorial = false;
            boughtRound = true;
            MyPlayer = (YAPlayer)Env.GetMe();
            CurrentView.Init(this);
            playerPanel.setPerksButtonVisible(false);
            confirmDialog = ConfirmDialog.Create();
            // From now on, showing the buy-cards screen hides the game's header, hold panel and
            // card, and hiding it brings them back.
            buyCardsPart.onScreenVisibilityChange = OnBuyRoundVisibleChange;
        }

        private void OnBuyRoundVisibleChange(bool visible)
        {
            headerPresenter.View.SetVisible(!visible);
            view.HoldPanel.SetVisible(!visible);
            yaCard.View.SetVisible(!visible);
            if (visible)
            {
                // A result screen that is still open is closed when the buy screen appears, so the
                // two are never visible at once.
                fullRoundResult.Hide();
            }
        }

        public override void init(bool snoop, int mode, long roundId, Dictionary<int, YAPlayer> playerHash, bool isTutorial,
                         YAGame game, YAPlayer myPlayer)
        {
            
            base.init(snoop, mode, roundId, playerHash, isTutorial, game, myPlayer);
            // The state is forced to in-progress and the base card view is hidden, because
            // initCardPartyMode supplies the card used in this mode.
            SetGameState(GameState.GameInProgress);
            yaCard.View.SetVisible(false);

            
        }

        protected override bool IsIntroEnable()
        {
            return false;
        }

        public override YAPlayer GetMyPlayer()
        {
            return MyPlayer;
        }

        /// <summary>
        /// Replaces any existing card with a party-mode card parented to this panel's view. The new
        /// card becomes both yaCard and cardPart and is set up for a single player, so the card
        /// rows and avatar colours cover only myPlayer. The engine's game mode is recorded in
        /// prevGameMode after the card is built.
        /// </summary>
        public void initCardPartyMode(YAPlayer myPlayer)
        {
            if (yaCard != null)
            {
                yaCard.DestroyAndReset();
            }
            CardPortraitPartyMode = new YACardPortraitPartyMode(view.RectTransform);
            CardPortraitPartyMode.ResetTop3PlayersInfo();
            yaCard = CardPortraitPartyMode;
            yaCard.SetOnRowClickListener(onRowClick);
            cardPart = yaCard;

            resetDice();
            yaHoldPanel.SetDefaultDiceHolderColor(diceHolderFrames[4]);

            yaCard.SetPlayerCount(1);

            cardPart.Init(engine, new YAPlayer[] { myPlayer }, 0);

            yaCard.SetAvatarColors(new YAPlayer[] {myPlayer});

            cardPart.update();

            prevGameMode = engine.getGameMode();
        }

        /// <summary>
        /// Requires at least three entries whenever balances is non-null, because indexes 0 to 2
        /// are read unconditionally. The jackpot and the buy panel are updated even when balances
        /// is null.
        /// </summary>
        public void updateBalances(SYAUpdateBalancesMsg updateBalances)
        {
            if (updateBalances.balances != null)
            {
                updateBalanceLabel(0, updateBalances.balances[0]);
                updateBalanceLabel(1, updateBalances.balances[1]);
                updateBalanceLabel(2, updateBalances.balances[2]);
            }

            setJackpot(updateBalances.balanceJackpot);

            buyCardsPart.updateBalances(updateBalances);
        }

        public void updateBalanceLabel(int index, long amount)
        {
            CardPortraitPartyMode.updateBalances(index, amount);
        }

       

        public void reset()
        {
            isTutorial = false;
        }

        private YAAlarmClock getTimer()
        {
            return yaCard.View.Timer;
        }

        /// <summary>
        /// The view receives the message even when it is null. A null message skips everything
        /// else, which is how synch, finishTutorial and the other reset paths clear the leaderboard
        /// without syncing timers.
        /// </summary>
        public void setTop13(SYATop13Msg m)
        {
            CurrentView.setTop13(m);
            if (m != null)
            {
                if (MyPlayer != null)
                {
                    if (m.records != null)
                    {
                        // Records are ranked by position. If the local player's name matches the
                        // record at index 2, place 3 and that record's score are shown. The loop
                        // stops at the first match.
                        for (var i = 0; i < m.records.Length; i++)
                        {
                            if (m.records[i] != null && m.records[i].name != null && MyPlayer.getName() == m.records[i].name)
                            {
                                setMyPlace(i + 1);
                                setScore(m.records[i].score);
                                break;
                            }
                        }
                    }
                }

                // Before a round has started, the round time in the message is ignored. Otherwise
                // each countdown is corrected if it is already running, or seeded and started if
                // it is not.
                if (roundStarted)
                {
                    if (getTimer().isStarted())
                    {
                        getTimer().synch(m.currentRoundTime);
                    } else
                    {
                        getTimer().setTotalGameTime(m.currentRoundTime);
                        getTimer().start();
                    }

                    if (buyCardsPart.timerIsStarted())
                    {
                        buyCardsPart.synchTime(m.currentRoundTime);
                    }
                    else
                    {
                        buyCardsPart.setTime(m.currentRoundTime);
                        buyCardsPart.startTimer();
                    }
                }
                noSpinsLeftScreen.setTop13(m);

                // After 13 filled cells the overlay is shown. showNoSpinsLeftScreen does nothing
                // if the overlay is already visible or a tutorial is running.
                if (MyPlayer.getCard().getFilledCellsCount() == 13)
                {
                    showNoSpinsLeftScreen();
                }

            }
        }

        public void updatePlayerBalance()
        {            
        }

        /// <summary>
        /// Begins a paid round. Place and score are reset, and both countdowns start from
        /// roundTime. The buy panel stays visible only if the player has not bought in. The roll
        /// counter is reset to 3.
        /// </summary>
        public void startRound()
        {
            isTutorial = false;
            roundStarted = true;
            setMyPlace(0);
            setScore(0);
            getTimer().setTotalGameTime(roundTime);
            getTimer().start();
            buyCardsPart.setTime(roundTime);
            buyCardsPart.startTimer();
            noSpinsLeftScreen.startTimer();
            buyCardsPart.showRound(false, superRound);
            // A player who bought in sees the game area. A player who did not keeps the buy panel
            // with its running countdown.
            buyCardsPart.setVisible(!boughtRound);
            setThrowButtonEnabled(true);
            engine.userUnlock();
            engine.setRollLeft(3);
            setPerksVisible(true);
        }

        private void setMyPlace(int p)
        {
            CardPortraitPartyMode.SetMyPlace(p);
        }

        /// <summary>
        /// Marks the round as a tutorial before any other step, so later score messages do not show
        /// the roll arrow. No countdowns are started here. Perks and the buy panel stay hidden.
        /// </summary>
        public void startTutorialRound()
        {
            isTutorial = true;
            printedRoundStarted = true;

            waitingScreen.Hide();
            resetDice();
            roundStarted = true;
            setMyPlace(0);
            setScore(0);
            // The portrait footer has no timer (its getTimer gives null).
            playerPanel.getTimer()?.setTotalGameTime(roundTime);
            buyCardsPart.setVisible(false);
            setThrowButtonEnabled(true);
            engine.userUnlock();
            engine.setRollLeft(3);
            setAutoButtonSelected(false);
            setPerksVisible(false);
        }

        public void lockCards()
        {            
            if (superRound)
            {
                buyCardsPart.showBuySuperRoundStarted();
            } else
            {
                buyCardsPart.showBuyRoundStarted();
            }
        }

        private YAMessageOverlay waitingScreen
        {
            get {
                return CurrentView.WaitingScreen;
            } 
        }
        private YAMessageOverlay waitingNextRoundScreen
        {
            get {
                return CurrentView.WaitingNextRoundScreen;
            }
        }
        private YABuyCardsPart buyCardsPart
        {
            get { return CurrentView.BuyCardsPart; }
        }

        private YANoSpinsLeftScreen noSpinsLeftScreen
        {
            get { return CurrentView.NoSpinsLeftScreen; }
        }

        /// <summary>
        /// Rebuilds the whole screen from the server's snapshot, for example after a reconnect. It
        /// applies perks and cup skins, overwrites boughtRound, shows the screens for the server's
        /// game state, then restores the dice, roll count, card grid, score and place.
        /// </summary>
        public void synch(SYASynchMsg m)
        {
            if (Env.GetBoolean(DefaultKeySet.ENABLE_PERKS, false) && m.boughtRound)
            {
                // Each perk is one bit of the mask. For example, a mask of 5 (binary 101) sets the
                // first and third flags and leaves the second flag false.
                bool FotiaPerk = (m.perkMask & 1) != 0;
                bool OtiaPerk = (m.perkMask & 2) != 0;
                bool RotiaPerk = (m.perkMask & 4) != 0;

                client.getPerksDialog().restorePerks(m.perkMask);
                activatePerks(MyPlayer, FotiaPerk, OtiaPerk, RotiaPerk, engine.getRollLeft() < 3, true, 0);
            }


            if (Env.GetBoolean("ENABLE_CUP_SHOP", false))
            {
                MyPlayer.setCupId(m.cupId);
                MyPlayer.setDieId(m.dieId);
                cup.setCurrentPlayer(MyPlayer);
            }

            boughtRound = m.boughtRound;
            setGsid(m.gsid);
            CurrentView.NoSpinsLeftScreen.setTime(m.roundTime);
            // The total is set only while the timer is idle, so a countdown that is already
            // running is not restarted.
            if (!getTimer().isStarted())
            { 
                getTimer().setTotalGameTime(m.roundTime);
            }

            CurrentView.WaitingScreen.Hide();
            CurrentView.WaitingNextRoundScreen.Hide();

            // Only the listed game states change screens. Any other value leaves the overlays as
            // they were after the two Hide calls above.
            switch (m.gameState)
            {
                // The waiting overlay is shown and the buy panel is hidden.
                case 11:
                    Env.GetClient().listener.setState(SystemState.LOB_ROUND_START);
                    waitingForPlayers();
                    buyCardsPart.setVisible(false);
                    setTop13(null);
                    break;
                case 13:
                    Env.GetClient().listener.setState(SystemState.LOB_BUY_ROUND);
                    waitingScreen.Hide();
                    waitingNextRoundScreen.Hide();
                    setTop13(null);
                    
                    // A player who already bought in sees the live buy countdown. Other players
                    // get a waiting screen whose time comes from buyRoundTime, and no timer is
                    // started for them.
                    if (boughtRound)
                    {
                        if (buyCardsPart.timerIsStarted())
                        {
                            buyCardsPart.synchTime(m.buyRoundCountdown);
                        } else
                        {
                            buyCardsPart.setTime(m.buyRoundCountdown);
                            buyCardsPart.startTimer();
                        }
                    } else
                    {
                        buyCardsPart.setTime(buyRoundTime);
                        if (superRound)
                        {
                            buyCardsPart.showWaitingSuperFirstBuy();
                        } else
                        {
                            buyCardsPart.showBuyRoundWaiting();
                        }
                    }
                    buyCardsPart.setVisible(true);
                    break;
                case 14:
                    Env.GetClient().listener.setState(SystemState.LOB_BUY_ROUND);
                    waitingScreen.Hide();
                    waitingNextRoundScreen.Hide();
                    setTop13(null);

                    // This branch always syncs or starts the buy countdown from the message,
                    // whether or not the player bought in. Only the screen it shows depends on
                    // boughtRound.
                    if (boughtRound)
                    {
                        if (superRound)
                        {
                            buyCardsPart.showBuySuperRoundStarted();
                        } else
                        {
                            buyCardsPart.showBuyRoundStarted();
                        }

                    } else
                    {
                        if (superRound)
                        {
                            buyCardsPart.showWaitingSuperFirstBuy();
                        } else
                        {
                            buyCardsPart.showBuyRoundWaiting();
                        }
                    }

                    if (buyCardsPart.timerIsStarted())
                    {
                        buyCardsPart.synchTime(m.buyRoundCountdown);
                    }
                    else
                    {
                        buyCardsPart.setTime(m.buyRoundCountdown);
                        buyCardsPart.startTimer();
                    }

                    buyCardsPart.setVisible(true);
                    break;
                case 15:
                    // The round-start chat line is printed at most once, and never during a super
                    // round.
                    if (!superRound && !printedRoundStarted)
                    {
                        printChatMsg(Env.GetString("LB_ITS_PPP_ROUND"));
                        printedRoundStarted = true;
                    }
                    Env.GetClient().listener.setState(SystemState.LOB_PLAY_ROUND);
                    waitingScreen.Hide();
                    buyCardsPart.showRound(true, superRound);
                    buyCardsPart.setVisible(!boughtRound);
                    // The game timer is resynced if it is running, or started if it is not. The
                    // buy panel's timer, by contrast, is always reset and restarted with the round
                    // time.
                    if (getTimer().isStarted())
                    {
                        getTimer().synch(m.roundTime);
                    } else
                    {
                        getTimer().setTotalGameTime(m.roundTime);
                        getTimer().start();
                    }
                    buyCardsPart.setTime(m.roundTime);
                    buyCardsPart.startTimer();
                    noSpinsLeftScreen.startTimer();
                    resetDice();
                    break;
                case 16:
                    resetDice();
                    Env.GetClient().listener.setState(SystemState.LOB_ROUND_START);
                    waitingScreen.Hide();
                    // The waiting-next-round overlay and the buy panel are shown together, with
                    // the buy countdown started.
                    waitingNextRoundScreen.Show();
                    buyCardsPart.setVisible(true);
                    buyCardsPart.showRound(true, superRound, shouldShowWaitingNextRound: true);
                    buyCardsPart.setTime(m.buyRoundCountdown);
                    buyCardsPart.startTimer();
                    setTop13(null);
                    break;
                case 18:
                    Env.GetClient().listener.setState(SystemState.LOB_ROUND_START);
                    waitingScreen.Hide();
                    waitingNextRoundScreen.Hide();
                    setTop13(null);
                    buyCardsPart.setTime(buyRoundTime);
                    // The waiting-rooms screen appears only for players who have not bought in.
                    if (!boughtRound)
                    {
                        buyCardsPart.showWaitingRooms();
                    }
                    buyCardsPart.setVisible(true);
                    break;
            }

            // A negative value marks a held die. For example, -4 becomes face 4 with locked set to
            // true, and 6 becomes face 6 with locked set to false. The message must hold at least
            // five dice.
            if (m.dice != null)
            {
                int[] dice = new int[5];
                bool[] locked = new bool[5];

                for (var i = 0; i < 5; i++)
                {
                    dice[i] = Math.Abs(m.dice[i]);
                    locked[i] = m.dice[i] < 0;
                }

                setDiceSkin(MyPlayer.getDieId());

                MyPlayer.getCard().initDies(dice);
                // Each throw already made uses up one of the three rolls. With a throwCount of 1,
                // for example, 2 rolls remain.
                setRollLeft(3 - m.throwCount);

                if (m.throwCount > 0)
                {
                    showCursor();
                }

                engine.initDies(dice, locked, MyPlayer.getId(), true);
            } else {
                setRollLeft(3);
            }

            // The dice are hidden only when no move and no throw have been made yet this round.
            if (m.moveCount == 0 && m.throwCount == 0)
            {
                hideDice();
            }

            setThrowButtonEnabled(m.boughtRound);

            if (m.grid != null)
            {
                // The card has 19 cells, and all of them are rewritten from the grid. A null grid
                // writes -1 into every cell instead.
                for (var i = 0; i < 19; i++)
                {
                    var val = m.grid[i];
                    MyPlayer.getCard().setValueForSnooper(0, i, val);
                }
                MyPlayer.getCard().setYathzeBonusCountForSnooper(0, m.yahtzyBonusCount);
            }
            else
            {
                for (var i = 0; i < 19; i++)
                {
                    MyPlayer.getCard().setValueForSnooper(0, i, -1);
                }
            }

            noSpinsLeftScreen.setMyScore(m.score);

            // The no-spins-left overlay is shown only when all 13 cells are filled and the server
            // reports state 15. Any other combination hides it.
            if (MyPlayer.getCard().getFilledCellsCount() == 13 && m.gameState == 15)
            {
                showNoSpinsLeftScreen();
            } else
            {
                noSpinsLeftScreen.Hide();
            }

            setMyPlace(m.place);
            setScore(m.score);
        }

        public void unlockCards()
        {
            buyCardsPart.setVisible(true);
        }

        public void setGsid(long num)
        {
            noSpinsLeftScreen.setGsid(num.ToString());
        }

        /// <summary>
        /// Each score message refreshes the no-spins-left screen, the place and the score. After a
        /// completed move, the roll count returns to 3 and the next roll is either thrown
        /// automatically or prompted with the arrow.
        /// </summary>
        public void setScoreMsg(SYAScoreMsg m)
        {
            noSpinsLeftScreen.setMyScore(m.score);
            setMyPlace(m.place);
            setScore(m.score);
            if (m.newMove)
            {
                setRollLeft(3);
                hideCursor();
                
                // Auto-throw requires the auto button to be selected and the player to be VIP,
                // SVIP or admin. Otherwise the roll arrow is shown, except during a tutorial.
                if (isAutoButtonSelected() && (Env.GetMe().isVip() || Env.GetMe().isSVip() || Env.GetMe().isAdmin()))
                {
                    throwButtonPressed();
                }
                else 
                {
                    if (!isTutorial)
                    {
                        showRollArrow();
                    }
                }
            }

            checkAllDiceHolded();
        }

        
        public void postReloginActions ()
        {
            // The buy-cards boxes are laid out for a player who has not bought in when boughtRound
            // is false.
            buyCardsPart.initBoxesLocations(!boughtRound);
            buyCardsDialog.prepareToShow();
        }

        public void personalRoundResult(SPersonalRoundResultMsg m)
        {
            personalRoundResultMsg = m;
        }

        public YANoSpinsLeftScreen getNoSpinsLeftScreen()
        {
            return CurrentView.NoSpinsLeftScreen;
        }

        public bool isBoughtRound()
        {
            return boughtRound;
        }

        public void setWinst(long value)
        {
        }

        /// <summary>
        /// Ends the round by clearing all three round flags before doing anything else, so the next
        /// synch or startBuyRound sees a fresh state. A null message means no results are available
        /// and shows the waiting-next-round overlay.
        /// </summary>
        public void roundResult(SYARoundResult m)
        {
            if (boughtRound)
            {
                buyCardsPart.hideAll();
            }
            boughtRound = false;
            superRound = false;
            roundStarted = false;
            setThrowButtonEnabled(false);

            if (m != null) {
                waitingNextRoundScreen.Hide();

                bool winner = false;
                // Builds one chat line per player from a localized template. Players with no entry
                // in entryHash get no line.
                foreach (SRoundResult.Entry e in m.players)
                {
                    string sound = null;

                    String str;
                    switch (e.place)
                    {
                        case 0:
                            sound = "you_won_1st";
                            str = Env.GetString("LB_WIN_1ST_CHAT");
                            break;
                        case 1:
                            sound = "you_won_2nd";
                            str = Env.GetString("LB_WIN_2ND_CHAT");
                            break;
                        case 2:
                            sound = "you_won_3rd";
                            str = Env.GetString("LB_WIN_3RD_CHAT");
                            break;
                        default:
                            // Places 3 to 9 build the key from place plus one. For example, place
                            // 4 gives LB_WIN_5TH_CHAT. Places of 10 or more, and negative places,
                            // reuse the fourth-place text.
                            if (e.place >= 3 && e.place < 10)
                            {
                                str = Env.GetString("LB_WIN_" + (e.place + 1) + "TH_CHAT");
                            }
                            else
                            {
                                str = Env.GetString("LB_WIN_4TH_CHAT");
                            }
                            break;
                    }

                    YAResultEntry entry = m.entryHash.Get(e.name);
                    if (entry != null)
                    {
                        String point = Convert.ToString(entry.scores);
                        String money = UIUtils.moneyToString(e.gainMoney, false);
                        // The name, the formatted winnings and the points replace the placeholders
                        // in the template.
                        str = str.Replace("<name>", e.name).Replace("<amount>", money).Replace("<points>", point);
                        winner |= winNotify(e, str, sound);
                    }

                }
                // The generic round-ended sound plays only when none of the local player's
                // top-three sounds played.
                if (!winner)
                {
                    Env.GetAudioSystem().play("roundEnded");
                }
            } else {
                waitingNextRoundScreen.Show();
            }

            noSpinsLeftScreen.Hide();
        }

        /// <summary>
        /// Always posts the line to the lobby chat. It returns true, and plays the place sound,
        /// only when the entry belongs to the local player and the place is 0, 1 or 2.
        /// </summary>
        private bool winNotify(SRoundResult.Entry e, string str, string sound)
        {
            var fromMe = false;

            String playerName = e.name;

            if (playerName.Equals(Env.GetMe().getName()) && e.place < 3)
            {
                fromMe = true;
            }

            Env.GetChat().addInfoMessage(ChatType.LOBBY, str, Color.red);

            if (fromMe && sound != null)
            {
                Env.GetAudioSystem().play(sound);
            }
            return fromMe;
        }

        public void setYourPlace(int place)
        {
            noSpinsLeftScreen.setMyPlace(place);
        }

        /// <summary>
        /// Stores the round's price, jackpot limit and durations for later calls, resets the local
        /// player's values to zeros, primes the countdowns with roundCountdown, and ends by making
        /// the buy panel visible.
        /// </summary>
        public void setRoundSettings(SYARoundSettingsMsg m)
        {
            if (MyPlayer != null)
            {
                MyPlayer.init(0, 0, 0, 0);
            }

            roundPrice = m.priceToJoin;
            jackpotLimit = m.jackpotLimit;
            buyCardsPart.setJackpotLimit(jackpotLimit);
            roundTime = m.roundTime;
            buyRoundTime = m.buyRoundTime;

            buyCardsDialog.setRoundPrice(roundPrice);
            buyCardsPart.setRoundPrice(roundPrice);

            getTimer().setTotalGameTime(m.roundCountdown);
            noSpinsLeftScreen.setTime(m.roundCountdown);
            noSpinsLeftScreen.Hide();
            if (cardPart != null)
            {
                cardPart.update();
            }

            setMyPlace(0);
            setScore(0);
            unlockCards();
        }

        /// <summary>
        /// The timer is corrected if it is already counting. Otherwise the new time is set and the
        /// timer is started.
        /// </summary>
        public void setSuperRoundWaitingTime(int time)
        {
            if (buyCardsPart.timerIsStarted())
            {
                buyCardsPart.synchTime(time);
            } else
            {
                buyCardsPart.setTime(time);
                buyCardsPart.startTimer();
            }
        }

        public void waitForSuperRound()
        {
            // This flag makes lockCards, startBuyRound and synch choose the super-round screens
            // until roundResult clears it.
            superRound = true;
            buyCardsPart.setVisible(true);
            buyCardsPart.showWaitingRooms();
            waitingNextRoundScreen.Hide();
        }

        public void printChatMsg(string str)
        {
            Env.GetChat().addInfoMessage(ChatType.LOBBY, str, Color.red);
        }

        public void buyRoundStarted()
        {
            buyCardsPart.setTime(buyRoundTime);
            buyCardsPart.startTimer();
        }

        public void waitingForPlayers()
        {
            waitingScreen.Show();
            waitingNextRoundScreen.Hide();
        }

        public void buyRoundWaiting(int value)
        {
            waitingScreen.Hide();
            waitingNextRoundScreen.Hide();
        }

        /// <summary>
        /// Shows the buy screen and sets its time, but does not start the timer; buyRoundStarted
        /// starts the countdown.
        /// </summary>
        public void startBuyRound(int value)
        {
            setMyPlace(0);
            setScore(0);
            buyCardsPart.setVisible(true);
            if (superRound)
            {
                buyCardsPart.showWaitingSuperFirstBuy();
            } else
            {
                buyCardsPart.showBuyRoundWaiting();
            }
            buyCardsPart.setTime(value);
            Env.GetAudioSystem().play("buyroundbegins");
        }

        public void finishTutorial()
        {
            Env.GetClient().listener.setState(SystemState.LOB_BUY_ROUND);
            waitingScreen.Hide();
            waitingNextRoundScreen.Hide();
            buyCardsPart.setVisible(true);
            setTop13(null);
        }

        /// <summary>
        /// Checks the balance before spending. For example, a balance of 50 and a price of 100 give
        /// -50, which opens the out-of-money overlay. Otherwise, the buy dialog is opened when the
        /// transaction window is enabled, or the payment message is sent straight away and tracked.
        /// </summary>
        public void buyCardsButton()
        {
            if (Env.GetMe().getBalance() - roundPrice < 0)
            {
                OutOfMoneyOverlay oom = new OutOfMoneyOverlay(null);
                oom.Show();
            }
            else {
                if (Env.GetClient().IsTransactionWindowEnabled())
                {
                    // An already-visible dialog is not opened a second time. When a round is in
                    // progress and the flag is set, the warning overlay is shown ahead of the
                    // dialog.
                    if (!Env.IsVisibleDialog(buyCardsDialog))
                    {
                        Env.GetAudioSystem().play("payout");
                        if (roundStarted && Env.GetBoolean("BUY_WARNING_DIALOG_ENABLED", false))
                        {
                            Env.ShowDialog(new YABuyWarningOverlay());
                        }
                        Env.ShowDialog(buyCardsDialog);
                    }
                }
                else
                {               
                    Env.GetClient().addMsg(new CPayTransaction(Env.GetMe().getGameId(), 0));
                    TrackerAWS.WaitingScreenEvent(Evt.START_ROUND, roundPrice);
                }
            }
        }

        public YABuyCardsDialog buyCardsDialog
        {
            get
            {
                return CurrentView.BuyCardsDialog;
            }
        }

        public void showNoSpinsLeftScreen()
        {
            // Shown only once while hidden and never in a tutorial. Its countdown starts from the
            // seconds left on the game timer, so the two countdowns stay aligned.
            if (!isTutorial && !noSpinsLeftScreen.isVisible())
            {
                noSpinsLeftScreen.Show();
                noSpinsLeftScreen.setTime(getTimer().getSeconds());
                noSpinsLeftScreen.startTimer();
            }
        }

        public void OnLeaveButtonClick()
        {
            // switchToNormalRoom runs only when the player confirms. Declining does nothing.
            confirmDialog.Show(switchToNormalRoom, null, Env.GetString("LB_CHANGE_ROOM_CONFIRMATION"), Env.GetString(DefaultKeySet.LB_YES), Env.GetString(DefaultKeySet.LB_NO), false);
        }

        /// <summary>
        /// A saved room takes priority and is cleared after it is read, so it is used only once.
        /// Otherwise the fullest room is chosen from the visible rooms of the ROOM_CLASSIC type, or
        /// from every room for an admin. At least one room must match, because First is used to
        /// pick it.
        /// </summary>
        public void switchToNormalRoom()
        {
            String roomAddress;
            int roomPort;

            RoomListParser.Room? savedRoom = YAEngine.GetSavedRoom();
            if (savedRoom != null && savedRoom.HasValue)
            {
                RoomListParser.Room unwrapedRoom = savedRoom.Value;
                roomAddress = unwrapedRoom.machine;
                roomPort = savedRoom.Value.port;
                YAEngine.ClearSavedRoom();
            }
            else
            {
                var targetRoom = Enumerable.First(Enumerable
                .OrderByDescending(Enumerable.Where(Env.GetRoomList().getRooms(-1, null), (room) =>
                (room.type == ROOM_CLASSIC && room.visible) || Env.GetMe().isAdmin()), room => room.players));
                roomAddress = targetRoom.address;
                roomPort = targetRoom.port;
            }


            // The loading screen is shown before the level reload starts with the chosen address
            // and port.
            Env.GetClient<PDClient>().ShowFakeLoadingScreen();
            Env.GetClient().listener.doReloadLevel(roomAddress, roomPort);
        }

        public override void CreateFullRoundResult(RectTransform parent)
        {
            fullRoundResult = new YAPortraitResultFullPartyMode(parent);
            fullRoundResult.Hide();
        }

        public void ChangeHeaderParent(RectTransform contentParent)
        {
            headerPresenter.View.RectTransform.SetParent(contentParent);
            headerPresenter.View.RectTransform.SetAsLastSibling();
        }

        public void itemChanged(Item item)
        {
            // The changed item is assumed to be a player, since it is cast to BasicPlayer.
            var p = (BasicPlayer)item;
            CurrentView.UpdateUserBalance(UIUtils.moneyToString(p.getBalance()));
         }

        /// <summary>
        /// The body is empty and the base method is not called, so this panel runs no game-finished
        /// check of its own.
        /// </summary>
        protected override void CheckGameFinished()
        {
        }

        public override void ShowResultScreen(SYARoundResult msg)
        {
            // While the buy panel is on screen, the party-mode full result is filled in place and
            // the timer is stopped. Otherwise the base result screen is used. Player names must be
            // unique, because ToDictionary rejects duplicate keys.
            if (buyCardsPart.IsVisible())
            {
                SetGameState(GameState.GameFinishedResultShow);
                fullRoundResult.InitInfo(msg, ingamePlayers.ToDictionary(x => x.Name, x => x));
                Timer.StopTimer();
            } else
            { 
                base.ShowResultScreen(msg);    
            }
        }

    }
}
