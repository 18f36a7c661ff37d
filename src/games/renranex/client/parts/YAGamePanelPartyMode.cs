/*
 * Drives the party-mode game panel by turning server messages into screen state: round settings,
 * synch snapshots, scores, the top-three list, balances and round results. They decide which view
 * the buy-cards part shows, which waiting overlays are up, how the timers run, whether the
 * no-spins-left screen opens and what the dice and score card hold. CreatePartyMode loads the
 * prefab, and Init wires the engine, client, dialogs and overlays, so Init has to run before any
 * message handler. The shared flags boughtRound, superRound and roundStarted pick the buy-part
 * view in most handlers, and roundResult clears all three. Countdowns mostly follow one pattern:
 * adjust a running timer, otherwise set its time and start it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.selmeren.client;
using com.selmeren.client.content.chat;
using com.selmeren.client.content.dialogs;
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.client.data.room;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio.cmd;
using com.selmeren.util;
using com.selmeren.util.support;
using games.renranex.client.engine;
using games.renranex.client.panels;
using games.renranex.client.panels.partymode;
using games.renranex.common.cmd;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Color = com.selmeren.util.support.Color;

namespace games.renranex.client.parts
{
    public class YAGamePanelPartyMode : YAGamePanel, IYAGamePanel, IYAGamePanelPartyMode
    {
        /// <summary>
        /// ROOM_CLASSIC is compared with room.type in switchToNormalRoom when no saved room exists.
        /// </summary>
        private const int ROOM_CLASSIC = 41206;
        private const int ROOM_PARTY = 514374;

        /// <summary>
        /// N sizes the three per-slot arrays below. setTop13, updateBalances and Init index slots 0
        /// to 2 directly, so the inspector arrays must hold at least three entries.
        /// </summary>
        static readonly int N = 3;

        [SerializeField]
        TMPro.TextMeshProUGUI[] placesExtension = new TMPro.TextMeshProUGUI[N];

        [SerializeField]
        private Transform[] moneyIcons = new Transform[N];
        [SerializeField]
        TMPro.TextMeshProUGUI[] balances = new TMPro.TextMeshProUGUI[N];
        [SerializeField]
        AvatarImageSquare[] avatars = new AvatarImageSquare[N];
        [SerializeField]
        SpecIconImage[] icons = new SpecIconImage[N];
        [SerializeField]
        TMPro.TextMeshProUGUI[] names = new TMPro.TextMeshProUGUI[N];
        [SerializeField]
        TMPro.TextMeshProUGUI[] scores = new TMPro.TextMeshProUGUI[N];
        [SerializeField]
        YABuyCardsPart buyCardsPart;
        [SerializeField]
        YAMessageOverlay waitingScreen;
        [SerializeField]
        YAMessageOverlay waitingNextRoundScreen;
        [SerializeField]
        YANoSpinsLeftScreen noSpinsLeftScreen;
        [SerializeField]
        Button leaveButton;

        YABuyCardsDialog buyCardsDialog;

        /// <summary>
        /// boughtRound starts true in Init, is overwritten by each synch and is cleared in
        /// roundResult. It decides whether the buy-cards part stays visible during a round and
        /// which buy view appears.
        /// </summary>
        protected bool boughtRound = false;
        /// <summary>
        /// roundTime, roundPrice, jackpotLimit and buyRoundTime stay zero until setRoundSettings
        /// copies them from the server. A startRound or buyRoundStarted call before that passes
        /// zero times.
        /// </summary>
        protected int roundTime = 0;
        protected long roundPrice = 0;
        protected long jackpotLimit = 0;
        protected int buyRoundTime = 0;
        /// <summary>
        /// superRound is set only by waitForSuperRound and cleared by roundResult. It selects the
        /// super variants of the buy views.
        /// </summary>
        protected bool superRound = false;
        /// <summary>
        /// Once set, synch no longer prints the round-start chat line. startTutorialRound sets it
        /// as well.
        /// </summary>
        protected bool printedRoundStarted = false;
        bool roundStarted = false;
        /// <summary>
        /// X positions for a money icon, chosen by the digit count of the balance divided by 10000;
        /// see updateBalanceLabel.
        /// </summary>
        int[] moneyIconsPositions = new int[] { 75, 65, 53, 35 };
        private YAPlayer myPlayer = null;
        protected bool isTutorial = false;

        YAEnginePartyMode engineParty = null;
        PDClient client = null;

        /// <summary>
        /// Holds the last personal result message; nothing in this class reads it back.
        /// </summary>
        SPersonalRoundResultMsg personalRoundResultMsg = null;

        ConfirmDialog confirmDialog;

        /// <summary>
        /// Loads the party-mode prefab and returns its panel component; the caller must still call
        /// Init before the panel handles any message.
        /// </summary>
        public static YAGamePanelPartyMode CreatePartyMode()
        {
            var go = Env.GetPrefab2("PartyMode/YAGamePanelPartyMode", false);
            return go.GetComponent<YAGamePanelPartyMode>();
        }

        /// <summary>
        /// Builds the dialogs and overlays hidden and fills the three place labels. It ends by
        /// moving the buy part, the no-spins screen and the leave button to the end of the sibling
        /// list in that order, so in uGUI the leave button is drawn above the other two.
        /// </summary>
        public void Init(YAEnginePartyMode engine, PDClient client)
        {
            Init(engine);
            playerPanel.getTimer().setSound(Env.GetString("round_timer_warning")); // init round timer warning	

            this.engineParty = engine;
            this.client = client;

            isTutorial = false;
            // A new panel assumes the round is bought until a synch message says otherwise.
            boughtRound = true;

            myPlayer = (YAPlayer)Env.GetMe();

            buyCardsPart.Init(this);
            buyCardsDialog = YABuyCardsDialog.Create();
            buyCardsDialog.Hide();

            waitingScreen.Create(Env.GetString("LB_NOT_ENOUGH_PLAYERS_TITLE"), string.Empty);
            waitingScreen.Hide();

            waitingNextRoundScreen.Create(Env.GetString("LB_NO_WINNERS_TITLE"), Env.GetString("LB_NO_WINNERS_TEXT"));
            waitingNextRoundScreen.Hide();

            placesExtension[0].text = Env.GetString("LB_EXTENSION_1");
            placesExtension[1].text = Env.GetString("LB_EXTENSION_2");
            placesExtension[2].text = Env.GetString("LB_EXTENSION_3");

            playerPanel.setPerksButtonVisible(false);

            confirmDialog = ConfirmDialog.Create();

            // The leave button only opens a confirmation; switchToNormalRoom runs when the player
            // confirms.
            UIUtils.SetOnClickListener(leaveButton, () => confirmDialog.Show(switchToNormalRoom, null, Env.GetString("LB_CHANGE_ROOM_CONFIRMATION"), Env.GetString(DefaultKeySet.LB_YES), Env.GetString(DefaultKeySet.LB_NO), false));

            buyCardsPart.transform.SetAsLastSibling();
            noSpinsLeftScreen.transform.SetAsLastSibling();
            leaveButton.transform.SetAsLastSibling();
        }

        /// <summary>
        /// Resets the per-game widgets. Perks are shown only when the game is null or does not
        /// disable them, the view is not a snoop view and it is not a tutorial. Snoop views also
        /// hide the auto button.
        /// </summary>
        public override void init(bool snoop, int mode, long roundId, Dictionary<int, YAPlayer> playerHash, bool isTutorial, YAGame game, YAPlayer myPlayer)
        {
            playerPanel.getTimer().setTimeToBecomeRed(10);
            superPotPart.init(mode);
            setThrowButtonEnabled(false);
            rollArrow.setVisible(false);
            playerPanel.getTimer().SetVisible(!isTutorial);
            cup.setCurrentPlayer(myPlayer);
            bool isPerkEnabled = (game == null || !game.isDisablePerks()) && !snoop && !isTutorial;
            playerPanel.setPerksButtonVisible(isPerkEnabled);

            playerPanel.setAutoButtonVisible(!snoop);

            removeRoayldiceAnimation();
        }

        /// <summary>
        /// Replaces any existing card part with a party-mode card part for the player from
        /// Env.GetMe. setMyPlace casts cardPart to this type, so this must run before any handler
        /// that sets the place. Sibling index 1 keeps the card behind later siblings.
        /// </summary>
        public void initCardPartyMode(YAPlayer myPlayer)
        {
            // NPE fix
            if (cardPart)
            {
                remove(cardPart.gameObject);
            }

            cardPart = YACardPartyModePartV2.Create();
            ((YACardPartyModePartV2)cardPart).Init(this.engine, (YAPlayer)Env.GetMe());
            cardPart.update();
            cardPart.RectTransform.anchoredPosition = new Vector2(0, 0);
            add(cardPart.RectTransform);
            cardPart.transform.SetSiblingIndex(1);
        }

        public void printChatMsg(string str)
        {
            Env.GetChat().addInfoMessage(ChatType.LOBBY, str, Color.red);
        }

        public void personalRoundResult(SPersonalRoundResultMsg m)
        {
            personalRoundResultMsg = m;
        }

        public void setMyPlace(int place)
        {
            ((YACardPartyModePartV2)cardPart).setMyPlace(place);
        }

        /// <summary>
        /// Writes the formatted balance and moves the money icon by the digit count of amount /
        /// 10000. For 50000 the quotient is 5, one digit, position 75; for 123456 it is 12,
        /// position 65. For 12345678 it is 1234, whose four digits are not below the table length
        /// 4, so it takes the last position 35.
        /// </summary>
        private void updateBalanceLabel(int index, long amount)
        {
            balances[index].text = moneyToString(amount);

            // Integer division drops the remainder, so any amount below 10000 counts as one digit.
            int length = (amount / 10000).ToString().Length;

            var icon = moneyIcons[index];
            if (length <= 1)
            {
                icon.localPosition = new Vector2(moneyIconsPositions[0], icon.transform.localPosition.y);
            }
            else if (length < moneyIconsPositions.Length)
            {
                icon.localPosition = new Vector2(moneyIconsPositions[length - 1], icon.transform.localPosition.y);
            }
            else
            {
                icon.localPosition = new Vector2(moneyIconsPositions[moneyIconsPositions.Length - 1], icon.transform.localPosition.y);
            }
        }

        /// <summary>
        /// When present, the balances array must hold at least three entries. A null array leaves
        /// the labels unchanged, but the jackpot and the buy part are still updated.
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

        /// <summary>
        /// Too little money opens an out-of-money overlay; for example, balance 500 and roundPrice
        /// 1000 give -500. Otherwise, with the transaction window enabled, the buy dialog opens
        /// unless already visible, after a warning overlay if a round runs and the warning flag is
        /// on. Without the window a pay transaction goes straight to the server.
        /// </summary>
        public void buyCardsButton()
        {
            if (Env.GetMe().getBalance() - roundPrice < 0)
            {
                new OutOfMoneyOverlay(null).Show();
            }
            else if (Env.GetClient().IsTransactionWindowEnabled())
            {
                if (!Env.IsVisibleDialog(buyCardsDialog))
                {
                    Env.GetAudioSystem().play("payout", 1.0f, -1, 1, false, 3);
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
            }
        }

        public void buyRoundWaiting(int value)
        {
            waitingScreen.Hide();
            waitingNextRoundScreen.Hide();
        }

        /// <summary>
        /// Starts the round from the stored roundTime, so setRoundSettings should have run first.
        /// The panel timer and the buy-part timer count from the same value, and the buy part stays
        /// visible only for players who did not buy the round.
        /// </summary>
        public void startRound()
        {
            isTutorial = false;
            roundStarted = true;

            setMyPlace(0);
            setScore(0);

            playerPanel.getTimer().setTotalGameTime(roundTime);
            playerPanel.getTimer().start();

            buyCardsPart.setTime(roundTime);
            buyCardsPart.startTimer();

            noSpinsLeftScreen.startTimer();

            buyCardsPart.showRound(false, superRound, false);
            buyCardsPart.setVisible(!boughtRound);

            setThrowButtonEnabled(true);
            engine.userUnlock();
            // Each move allows three throws; setScoreMsg and synch restore the same count.
            engine.setRollLeft(3);
            setPerksVisible(true);
        }

        public void reset()
        {
            isTutorial = false;
        }

        /// <summary>
        /// Works like startRound, except the panel timer gets its total without being started, the
        /// buy part is hidden, and auto and perks are off. isTutorial then blocks the no-spins
        /// screen and the roll arrow.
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

            playerPanel.getTimer().setTotalGameTime(roundTime);

            buyCardsPart.setVisible(false);

            setThrowButtonEnabled(true);
            engine.userUnlock();
            engine.setRollLeft(3);

            setAutoButtonSelected(false);
            setPerksVisible(false);
        }

        /// <summary>
        /// Returns to the buy-cards state and clears the top-three slots by passing null to
        /// setTop13.
        /// </summary>
        public void finishTutorial()
        {
            Env.GetClient().listener.setState(STATES.YA_STATE_BUY_ROUND_CARDS);

            waitingScreen.Hide();
            waitingNextRoundScreen.Hide();
            buyCardsPart.setVisible(true);
            setTop13(null);
        }

        public YANoSpinsLeftScreen getNoSpinsLeftScreen()
        {
            return noSpinsLeftScreen;
        }

        /// <summary>
        /// Shows the waiting view of the buy part with the given time but does not start its timer;
        /// buyRoundStarted starts it from buyRoundTime.
        /// </summary>
        public void startBuyRound(int value)
        {
            setMyPlace(0);
            setScore(0);

            buyCardsPart.setVisible(true);

            if (superRound)
            {
                buyCardsPart.showWaitingSuperFirstBuy();
            }
            else
            {
                buyCardsPart.showBuyRoundWaiting();
            }

            buyCardsPart.setTime(value);

            Env.GetAudioSystem().play("buyroundbegins", 1.0f, -1, 1, false, 3);
        }

        public void buyRoundStarted()
        {
            buyCardsPart.setTime(buyRoundTime);
            buyCardsPart.startTimer();
        }

        public bool isBoughtRound()
        {
            return boughtRound;
        }

        /// <summary>
        /// Switches the buy part to its started view, choosing the super variant when superRound is
        /// set.
        /// </summary>
        public void lockCards()
        {
            if (superRound)
            {
                buyCardsPart.showBuySuperRoundStarted();
            }
            else
            {
                buyCardsPart.showBuyRoundStarted();
            }
        }

        public void unlockCards()
        {
            buyCardsPart.setVisible(true);
        }

        public void postReloginActions()
        {
            buyCardsPart.initBoxesLocations(!boughtRound);
            buyCardsDialog.prepareToShow();
        }

        // round result
        public void roundResult(SYARoundResult m)
        {
            // The buy part is hidden only for players who had bought; the flags are cleared after
            // that check, since clearing first would skip the hide.
            if (boughtRound)
            {
                buyCardsPart.hideAll();
            }
            boughtRound = false;
            superRound = false;
            roundStarted = false;

            setThrowButtonEnabled(false);

            if (m != null)
            {
                waitingNextRoundScreen.Hide();
                var winNotified = false;
                // Each player in the result gets a chat line, and places 0 to 2 also carry a
                // sound. A null result shows the next-round overlay instead.
                foreach (var entry in m.players)
                {
                    string sound = null;
                    string chatMessage;
                    switch (entry.place)
                    {
                        case 0:
                            sound = "you_won_1st";
                            chatMessage = Env.GetString("LB_WIN_1ST_CHAT");
                            break;
                        case 1:
                            sound = "you_won_2nd";
                            chatMessage = Env.GetString("LB_WIN_2ND_CHAT");
                            break;
                        case 2:
                            sound = "you_won_3rd";
                            chatMessage = Env.GetString("LB_WIN_3RD_CHAT");
                            break;
                        default:
                            // Places 3 to 9 build their key from the one-based place, so place 4
                            // reads LB_WIN_5TH_CHAT; any other place uses the LB_WIN_4TH_CHAT
                            // text.
                            if(entry.place >= 3 && entry.place < 10)
                            {
                                chatMessage = Env.GetString("LB_WIN_" + (entry.place + 1) + "TH_CHAT");
                            }
                            else
                            {
                                chatMessage = Env.GetString("LB_WIN_4TH_CHAT");
                            }
                            break;
                    }

                    // Entries without a matching score record get no chat line and cannot count as
                    // a win.
                    var resultEntry = m.entryHash.Get(entry.name);
                    if (resultEntry != null)
                    {
                        var scoreString = Convert.ToString(resultEntry.scores);
                        var winAmount = UIUtils.moneyToString(entry.gainMoney, false);
                        chatMessage = chatMessage.Replace("<name>", entry.name).Replace("<amount>", winAmount).Replace("<points>", scoreString);
                        // ORs in whether this entry was the local player in the top three, so one
                        // such entry is enough to skip the round-ended sound.
                        winNotified |= winNotify(entry, chatMessage, sound);
                    }
                }

                // Play roundEnd sound when no one won
                if (!winNotified)
                {
                    Env.GetAudioSystem().play("roundEnded", 1.0f, -1, 1, false, 3);
                }
            }
            else
            {
                waitingNextRoundScreen.Show();
            }
            noSpinsLeftScreen.Hide();
        }

        /// <summary>
        /// Posts the chat line for every entry. It returns true and plays the sound only when the
        /// entry is the local player at place 0, 1 or 2.
        /// </summary>
        bool winNotify(SRoundResult.Entry e, string str, string sound)
        {
            var result = false;
            var name = e.name;
            if (name.Equals(Env.GetMe().getName()) && e.place < 3)
            {
                result = true;
            }
            Env.GetChat().addInfoMessage(ChatType.LOBBY, str, Color.red);
            if (result)
            {
                if (sound != null)
                {
                    Env.GetAudioSystem().play(sound, 1.0f, -1, 1, false, 3);
                }
            }
            return result;
        }

        // round settings
        public void setRoundSettings(SYARoundSettingsMsg m)
        {
            // Resets the local player's values, then stores price, jackpot limit and times for
            // later starts and passes them to the dialog, buy part and timers. The panel timer and
            // the no-spins screen take roundCountdown rather than roundTime.
            if (myPlayer != null)
            {
                myPlayer.init(0, 0, 0, 0);
            }

            roundPrice = m.priceToJoin;
            jackpotLimit = m.jackpotLimit;
            buyCardsPart.setJackpotLimit(jackpotLimit);
            roundTime = m.roundTime;
            buyRoundTime = m.buyRoundTime;
            buyCardsDialog.setRoundPrice(roundPrice);
            buyCardsPart.setRoundPrice(roundPrice);
            playerPanel.getTimer().setTotalGameTime(m.roundCountdown);

            noSpinsLeftScreen.setTime(m.roundCountdown);
            noSpinsLeftScreen.Hide();

            if (cardPart != null)
            {
                cardPart.update();
            }

            setMyPlace(0);
            setScore(0);

            // Ends with place and score at zero and the buy part visible for the next purchase.
            unlockCards();
        }

        public void setScoreMsg(SYAScoreMsg m)
        {
            noSpinsLeftScreen.setMyScore(m.score);

            setMyPlace(m.place);
            setScore(m.score);
            // A new move restores three throws. If auto is selected and the player passes isVip,
            // isSVip or isAdmin, the throw happens at once; otherwise the roll arrow shows unless
            // in a tutorial.
            if (m.newMove)
            {
                setRollLeft(3);
                hideCursor();
                if (isAutoButtonSelected() &&
                    (Env.GetMe().isVip() || Env.GetMe().isSVip() || Env.GetMe().isAdmin()))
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
        }

        public void setGsid(long num)
        {
        	noSpinsLeftScreen.setGsid((num).ToString());
        }

        /// <summary>
        /// Rebuilds the panel from a server snapshot. Both waiting overlays are hidden first, so
        /// each game state starts from hidden overlays and shows only what it needs; states with an
        /// empty case leave them hidden.
        /// </summary>
        public void synch(SYASynchMsg m)
        {
            if (Env.GetBoolean(DefaultKeySet.ENABLE_PERKS, false) && m.boughtRound)
            {
				// Each perk flag is one bit of perkMask. engine.getRollLeft is read here, before
				// setRollLeft below changes it, so the flag reflects throws made before this
				// snapshot.
				var r = (m.perkMask & ((int)YAPerksDialog.Perks.rerrol)) != 0;
				var c = (m.perkMask & ((int)YAPerksDialog.Perks.changer)) != 0;
				var h = (m.perkMask & ((int)YAPerksDialog.Perks.hint)) != 0;
				client.getPerksDialog().restorePerks(m.perkMask);
				activatePerks(myPlayer, r, c, h, engine.getRollLeft () < 3, true, 0);
            }
            if (Env.GetBoolean("ENABLE_CUP_SHOP", false))
            {
                myPlayer.setCupId(m.cupId);
                myPlayer.setDieId(m.dieId);
                cup.setCurrentPlayer(myPlayer);
            }
            boughtRound = m.boughtRound;
            this.setGsid(m.gsid);
            noSpinsLeftScreen.setTime(m.roundTime);

            // A running timer is left alone so that the snapshot does not restart its countdown.
            if (!playerPanel.getTimer().isStarted())
            {
                playerPanel.getTimer().setTotalGameTime(m.roundTime);
            }

            waitingScreen.Hide();
            waitingNextRoundScreen.Hide();

            switch (m.gameState)
            {
                case SYASynchMsg.GS_WAIT_FOR_PLAYERS:
                    Env.GetClient().listener.setState(STATES.YA_STATE_WAIT_FOR_PLAYERS);

                    // Waiting for players shows both overlays and hides the buy part.
                    waitingScreen.Show();
                    waitingNextRoundScreen.Show();
                    buyCardsPart.setVisible(false);
                    setTop13(null);
                    break;
                case SYASynchMsg.GS_NOT_ENOUGH_PLAYERS:
                    break;
                case SYASynchMsg.GS_BUY_ROUND_WAITING:
                    Env.GetClient().listener.setState(STATES.YA_STATE_BUY_ROUND_CARDS);

                    waitingScreen.Hide();
                    waitingNextRoundScreen.Hide();
                    setTop13(null);

                    // A buyer's timer follows the server countdown, while a non-buyer sees the
                    // full buyRoundTime, not started, on the waiting view.
                    if (boughtRound)
                    {
                        if (buyCardsPart.timerIsStarted())
                        {
                            buyCardsPart.synchTime(m.buyRoundCountdown);
                        }
                        else
                        {
                            buyCardsPart.setTime(m.buyRoundCountdown);
                            buyCardsPart.startTimer();
                        }
                    }
                    else
                    {
                        buyCardsPart.setTime(buyRoundTime);
                        if (superRound)
                        {
                            buyCardsPart.showWaitingSuperFirstBuy();
                        }
                        else
                        {
                            buyCardsPart.showBuyRoundWaiting();
                        }

                    }
                    buyCardsPart.setVisible(true);
                    break;
                case SYASynchMsg.GS_BUY_ROUND_STARTED:
                    Env.GetClient().listener.setState(STATES.YA_STATE_BUY_ROUND_CARDS);

                    waitingScreen.Hide();
                    waitingNextRoundScreen.Hide();
                    setTop13(null);

                    if (boughtRound)
                    {
                        if (superRound)
                        {
                            buyCardsPart.showBuySuperRoundStarted();
                        }
                        else
                        {
                            buyCardsPart.showBuyRoundStarted();
                        }
                    }
                    else
                    {
                        if (superRound)
                        {
                            buyCardsPart.showWaitingSuperFirstBuy();
                        }
                        else
                        {
                            buyCardsPart.showBuyRoundWaiting();
                        }
                    }

                    // The timer follows the server countdown for buyers and non-buyers alike in
                    // this state.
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
                case SYASynchMsg.GS_ROUND_STARTED:
                    if (!superRound && !printedRoundStarted)
                    {
                        printChatMsg(Env.GetString("LB_ITS_PPP_ROUND"));
                        printedRoundStarted = true;
                    }
                    Env.GetClient().listener.setState(STATES.YA_STATE_BUY_ROUND_RESULT);

                    waitingScreen.Hide();
                    buyCardsPart.showRound(true, superRound, false);
                    buyCardsPart.setVisible(!boughtRound);

                    if (playerPanel.getTimer().isStarted())
                    {
                        playerPanel.getTimer().synch(m.roundTime);
                    }
                    else
                    {
                        playerPanel.getTimer().setTotalGameTime(m.roundTime);
                        playerPanel.getTimer().start();
                    }
                        
                    buyCardsPart.setTime(m.roundTime);
                    buyCardsPart.startTimer();

                    noSpinsLeftScreen.startTimer();

                    resetDice();
                    break;
                case SYASynchMsg.GS_ROUND_FINISHED:
                    resetDice();

                    Env.GetClient().listener.setState(STATES.YA_STATE_WAIT_FOR_PLAYERS);

                    waitingScreen.Hide();
                    waitingNextRoundScreen.Hide();

                    buyCardsPart.setVisible(true);
                    buyCardsPart.showRound(true, superRound, true);

                    // After a finished round the buy part counts down to the next buy round.
                    buyCardsPart.setTime(m.buyRoundCountdown);
                    buyCardsPart.startTimer();

                    setTop13(null);
                    break;
                case SYASynchMsg.GS_TIE_BREAK_RULE:
                    break;
                case SYASynchMsg.GS_TOP_SCORER_WAITING:
					Env.GetClient().listener.setState(STATES.YA_STATE_WAIT_FOR_PLAYERS);

                    waitingScreen.Hide();
                    waitingNextRoundScreen.Hide();
                    setTop13(null);

                    // Non-buyers see the waiting-rooms view with the full buyRoundTime.
                    buyCardsPart.setTime(buyRoundTime);
                    if (!boughtRound)
                    {
                        buyCardsPart.showWaitingRooms();
                    }
                    buyCardsPart.setVisible(true);
                    break;
                case SYASynchMsg.GS_SERVER_STATUS_WAITING:
                    break;
            }

            // Negative die values mark kept dice and carry the face as the absolute value. Dice
            // {3, -5, 2, 6, -1} give faces {3, 5, 2, 6, 1}, with the second and fifth kept; a
            // value of 0 stays 0 and is not kept.
            if (m.dice != null)
            {
                var arr = new int[5];
                var keep = new bool[5];

                for (var a = 0; a < 5; a++)
                {
                    arr[a] = (m.dice[a] >= 0) ? m.dice[a] : (m.dice[a] * (-1));
                    keep[a] = m.dice[a] < 0;
                }
                setDiceSkin(myPlayer.getDieId());
                myPlayer.getCard().initDies(arr);
                // Two throws made leave one, since each move allows three.
                setRollLeft(3 - m.throwCount);

                // The cursor for choosing dice appears only once at least one throw has happened.
                if (m.throwCount > 0)
                {
                    showCursor();
                }
                engine.initDies(arr, keep, myPlayer.getId(), true);
            }
            else
            {
                setRollLeft(3);
            }
            // No move and no throw yet means nothing has been rolled, so the dice are hidden.
            if (m.moveCount == 0 && m.throwCount == 0)
            {
                hideDice();
            }

            // Only players who bought the round can throw.
            setThrowButtonEnabled(m.boughtRound);

            // The card has 19 cells; a missing grid sets every cell to -1.
            if (m.grid != null)
            {
                for (var a = 0; a < 19; a++)
                {
                    var v = m.grid[a];
                    myPlayer.getCard().setValueForSnooper(0, a, v);
                }
                myPlayer.getCard().setYathzeBonusCountForSnooper(0, m.yahtzyBonusCount);
            }
            else
            {
                for (var a = 0; a < 19; a++)
                {
                    myPlayer.getCard().setValueForSnooper(0, a, -1);
                }
            }
            noSpinsLeftScreen.setMyScore(m.score);
            // All 13 scoring cells filled while the round runs opens the no-spins screen; in any
            // other state that screen is hidden.
            if (myPlayer.getCard().getFilledCellsCount() == 13 && m.gameState == SYASynchMsg.GS_ROUND_STARTED)
            {
                showNoSpinsLeftScreen();
            }
            else
            {
                noSpinsLeftScreen.Hide();
            }

            setMyPlace(m.place);
			setScore(m.score);
        }
        
        /// <summary>
        /// Adjusts a running buy-part timer, or sets and starts it with the given time.
        /// </summary>
        public void setSuperRoundWaitingTime(int time)
        {
            if (buyCardsPart.timerIsStarted())
            {
                buyCardsPart.synchTime(time);
            }
            else
            {
                buyCardsPart.setTime(time);
                buyCardsPart.startTimer();
            }
        }

        /// <summary>
        /// Fills the three top slots from m, or clears a slot when m or its record is null; with a
        /// non-null m, records must hold at least three entries. It then finds the local player's
        /// name to set place and score, syncs timers while a round runs and may open the no-spins
        /// screen.
        /// </summary>
        public void setTop13(SYATop13Msg m)
        {
            for (var i = 0; i < 3; i++)
            {
                if (m != null && m.records[i] != null)
                {
                    names[i].text = m.records[i].name;
                    scores[i].text = m.records[i].score.ToString();

                    // The icon is hidden first and shown again, with the avatar applied, only when
                    // Env.GetPlayer knows the player.
                    icons[i].SetVisible(false);

                    var p = Env.GetPlayer(m.records[i].name);
                    if (p != null)
                    {
                        avatars[i].SetVisible(true);
                        icons[i].SetVisible(true);

                        p.ApplyAvatar(avatars[i]);
                        p.ApplyIcon(icons[i]);
                    }
                }
                else
                {
                    avatars[i].SetVisible(false);
                    names[i].text = string.Empty;
                    scores[i].text = "-";

                    icons[i].SetVisible(false);
                }
            }

            if (m != null) {
                //change my place
                if (myPlayer != null) {
                    if (m.records != null)
                    {
                        for (var j = 0; j < m.records.Length; j++)
                        {
                            if (m.records[j] != null && m.records[j].name != null && myPlayer.getName() == m.records[j].name)
                            {
                                // Records are zero-based but places one-based, so a match at index
                                // 1 sets place 2.
                                this.setMyPlace(j + 1);
                                this.setScore(m.records[j].score);
                                break;
                            }
                        }
                    }
                }

                if (roundStarted)
                {
                    if (playerPanel.getTimer().isStarted())
                    {
                        playerPanel.getTimer().synch(m.currentRoundTime);
                    }
                    else
                    {
                        playerPanel.getTimer().setTotalGameTime(m.currentRoundTime);
                        playerPanel.getTimer().start();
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
                // Unlike synch, this check does not look at the game state.
                if (myPlayer.getCard().getFilledCellsCount() == 13)
                {
                    showNoSpinsLeftScreen();
                }
            }
        }

        public void waitingForPlayers()
        {
            waitingScreen.Show();
            waitingNextRoundScreen.Hide();
        }

        public void setYourPlace(int place)
        {
            noSpinsLeftScreen.setMyPlace(place);
        }

        public void showNoSpinsLeftScreen()
        {
            // Opens only outside tutorials and when hidden, and copies the seconds left on the
            // panel timer so both countdowns agree.
            if (!isTutorial && noSpinsLeftScreen.isVisible() == false)
            {
                noSpinsLeftScreen.Show();
                noSpinsLeftScreen.setTime(playerPanel.getTimer().getSeconds());
                noSpinsLeftScreen.startTimer();
            }
        }

        public void setWinst(long value)
        {
        }

        public void updatePlayerBalance()
        {
        }

        public void waitForSuperRound()
        {
            // Marks the next round as super, which changes the views chosen by startBuyRound,
            // lockCards and synch until roundResult clears it.
            superRound = true;
            buyCardsPart.setVisible(true);
            buyCardsPart.showWaitingRooms();
            waitingNextRoundScreen.Hide();
        }

        public string moneyToString(long value)
        {
            // A zero balance shows as "-" rather than a formatted zero.
            if(value == 0)
            {
                return "-";
            } else
            {
                return UIUtils.moneyToString(value, false);
            }
        }

        public void switchToNormalRoom()
        {
            string host;
            int port;

            // The saved room is used first and then cleared, so a later call falls back to the
            // room list; the list path takes the room with the most players.
            RoomListParser.Room? previousRoom = YAEngine.GetSavedRoom();
            if (previousRoom != null && previousRoom.HasValue)
            {
                RoomListParser.Room room = previousRoom.Value;
                host = room.machine;
                port = previousRoom.Value.port;
                YAEngine.ClearSavedRoom();
            } else
            {
                var rooms = Env.GetRoomList().getRooms(-1, null);
                // The filter reads as (type equals ROOM_CLASSIC and visible) or admin, so for an
                // admin every room passes; First throws if no room passes.
                var seq = rooms.Where(room => room.type == ROOM_CLASSIC && room.visible || Env.GetMe().isAdmin()).OrderByDescending(room => room.players);
                var firstRoom = seq.First();
                host = firstRoom.address;
                port = firstRoom.port;
            }
            // The level reloads against whichever host and port were chosen above.
            Env.GetClient().listener.doReloadLevel(host, port);
        }
    }
}
