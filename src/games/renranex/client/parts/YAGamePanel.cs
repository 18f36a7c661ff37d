/*
 * Drives the in-game screen of the dice game and sits between the game engine and its sub-views.
 * Create loads the prefab, and Init(engine) finds the 3D dice panel and builds the cup, wow,
 * jackpot, player, top-list and result-screen parts under the "container" child. Most methods
 * forward engine calls to the dice controller, the score card, the player panel, its timer or the
 * cup. Button actions go back to the engine or to the client as a message. initCard must run
 * before start, hideCursor and similar card calls, and several paths act only in real-time turn
 * mode.
 */
using System.Collections.Generic;
using com.selmeren.client;
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio;
using com.selmeren.util.support;
using com.selmeren.util;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using games.renranex.client.engine;
using Logger = com.selmeren.util.Logger;

namespace games.renranex.client.parts
{
    public class YAGamePanel : RectTransformPanel, IYAGamePanel
    {
        [SerializeField]
        protected YARollArrowPart rollArrow;

        [SerializeField]
        private YAIntro intro;

        [SerializeField]
        private Button leaveGame;

        protected YAPlayerPanel playerPanel;

        protected YACupPart cup;

        YAWowPart wowPart;

        protected games.renranex.client.panels.YASuperPotPart superPotPart;

        protected DicesController dicesController;

        protected GameObject cubes;

        protected IYAHoldPanel yaHoldPanel;

        private YAWinningsPart winningsPart;

        protected YAEngine engine;

        /// <summary>
        /// Cached copy of the last roll count, so setThrowButtonEnabled can push it to the player
        /// panel again.
        /// </summary>
        private int rollLeft = 0;

        protected YATutorialArrowPart tutorialArrow;

        protected YACardPartV2 cardPart;

        protected YADiceHelperPart dieHelperPart;

        protected YARealTimeTopList topList;

        protected YARealTimeResultScreen realTimeResultScreen;
        public static YAGamePanel Create()
        {
            return Env.GetPrefab2("YAGamePanelNormal").GetComponent<YAGamePanel>();
        }


        /// <summary>
        /// Order matters here: the 3D panel must be attached and its children found before the dice
        /// controller receives its references and runs Init. The engine is stored first because the
        /// controller and the later calls rely on it.
        /// </summary>
        public void Init(YAEngine engine)
        {
            this.engine = engine;

            Transform panel3d = Env.GetPrefab2<Transform>("Panel3D");

            // The panel keeps its local layout under the first child and becomes its first
            // sibling, so the UGUI parts added afterwards draw over it. A zero size delta makes it
            // exactly span its anchors.
            panel3d.SetParent(gameObject.transform.GetChild(0), false);
            panel3d.SetAsFirstSibling();
            RectTransform rt1 = panel3d.GetComponent<RectTransform>();
            rt1.anchoredPosition = new Vector2(0, 0);
            rt1.sizeDelta = new Vector2(0, 0);

            dicesController = panel3d.FindChild("DicesController").GetComponent<DicesController>();
            cubes = panel3d.FindChild("Dices").gameObject;
            yaHoldPanel = panel3d.FindChild("YAHoldPanel").GetComponent<YAHoldPanel>();

            cup = panel3d.FindChild("YACupPart").GetComponent<YACupPart>();
            cup.init(this);
            wowPart = YAWowPart.Create();
            RectTransform rt2=wowPart.GetComponent<RectTransform>();
            add(rt2);
            rt2.anchoredPosition = new Vector2(0, 0);
            rt2.sizeDelta = new Vector2(0, 0);
 

            // The dice controller gets the panel, the engine, the dice object and the hold panel
            // before Init, because Init is called on it right after.
            dicesController.GamePanel = this;
            dicesController.Engine = engine;

            dicesController.Cubes = cubes;
            dicesController.yaHoldPanel = (YAHoldPanel) yaHoldPanel;
            dicesController.Init();

            superPotPart = games.renranex.client.panels.YASuperPotPart.Create();
            RectTransform rt4 = superPotPart.GetComponent<RectTransform>();
            add(rt4);
            rt4.SetSiblingIndex(1);
            // Evaluates to (100, -75) relative to the anchor.
            rt4.anchoredPosition = new Vector2(100, -(120-19-26));
            rt4.sizeDelta = new Vector2(0, 0);
            // The jackpot part is shown and reset to 0 first; the JACKPOT_ENABLE config flag then
            // decides whether it stays visible.
            superPotPart.SetVisible(true);
            superPotPart.SetJackpot(0);
            superPotPart.SetVisible(Env.GetBoolean("JACKPOT_ENABLE"));
 

            playerPanel = YAPlayerPanel.Create();
            playerPanel.GamePanel = this;
            RectTransform rt = playerPanel.GetComponent<RectTransform>();
            add(rt);
            // Moved to index 1 inside the container. Later parts that take index 1, such as the
            // card in initCard, push it one place up.
            playerPanel.transform.SetSiblingIndex(1);
            rt.anchoredPosition = new Vector2(0, 0);
            rt.sizeDelta = new Vector2(0, 106);
            

            rollArrow.YARollArrowPartTween(-40, -20);
            

            // The button is optional in the prefab; Unity's null check skips the listener when it
            // is not assigned. Pressing it sends MUI_LEAVE_GAME to the client directly and does
            // not go through the engine.
            if (leaveGame)
            {
                leaveGame.onClick.AddListener(delegate
                {                  
                    Env.GetClient().addMsg(Protocol.MUI_LEAVE_GAME);
                });
            }

            if(intro)
            {
                intro.init(this);
            }


            topList = YARealTimeTopList.Create();
            topList.RectTransform.anchoredPosition = new Vector2(0, 0);
            add(topList.RectTransform);

            // Created hidden; only init and the real-time paths fill it and update it.
            realTimeResultScreen = YARealTimeResultScreen.Create();
            realTimeResultScreen.RectTransform.anchoredPosition = new Vector2(0, 0);
            realTimeResultScreen.SetVisible(false);

            add(realTimeResultScreen.RectTransform);
        }


        /// <summary>
        /// In real-time mode it passes the player timer's seconds on to the result screen, so the
        /// screen's countdown follows the game clock.
        /// </summary>
        public void onTimerChange()
        {
            if (engine.getTurnMode() == YAConsts.TURN_MODE_REALTIME)
            {
                if (realTimeResultScreen != null)
                {
                    realTimeResultScreen.synch(playerPanel.getTimer().getSeconds());
                }
            }
        }


        /// <summary>
        /// Hides the card, player panel, cup, jackpot, hold panel and leave button while the intro
        /// plays. The intro then calls onIntroFinished, which shows them again, so cardPart must
        /// already exist from initCard.
        /// </summary>
        public void start(Dictionary<int, YAPlayer> playerHash)
        {
            cardPart.hide();
            playerPanel.Hide();
            cup.setVisible(false);
            cup.moveOut();
            superPotPart.SetVisible(false);
            yaHoldPanel.SetVisible(false);
            leaveGame.SetVisible(false);
            intro.show();
            intro.play(playerHash);
        }


        /// <summary>
        /// Reverses start and tells the engine the intro is over. The jackpot returns only if
        /// JACKPOT_ENABLE is set, as in Init.
        /// </summary>
        public void onIntroFinished()
        {
            intro.hide();
            engine.onIntroFinished();
            cardPart.show();
            playerPanel.Show();
            cup.setVisible(true);
            superPotPart.SetVisible(Env.GetBoolean("JACKPOT_ENABLE"));
            yaHoldPanel.SetVisible(true);
            leaveGame.SetVisible(true);
        }


        public void enableTutorialArrow(int waitingForCell, int myPlayerIndex)
        {
        }


        public void hideTutorialArrow()
        {
        }


        public void showTutorialArrow(int x, int y)
        {
        }


        /// <summary>
        /// Destroys any previous card, then picks the card type. Normal mode with the regular turn
        /// mode uses YACard1PartV2, normal mode with real-time uses YACard1RealTimePartV2, and any
        /// other mode uses YACard3PartV2. The new card is updated once, placed at the anchor and
        /// moved to sibling index 1.
        /// </summary>
        public void initCard(YAPlayer[] array, int mode, int myPlayerIndex)
        {
            if (cardPart) remove(cardPart.gameObject);

            if (mode == YAConsts.MODE_NORMAL)
            {
                if (engine.getTurnMode() == YAConsts.TURN_MODE_REGULAR)
                {
                    cardPart = YACard1PartV2.Create();

                    cardPart.Init(engine, array, myPlayerIndex);
                }
                else if (engine.getTurnMode() == YAConsts.TURN_MODE_REALTIME)
                {
                    cardPart = YACard1RealTimePartV2.Create();

                    cardPart.Init(engine, array, myPlayerIndex);
                }
            }
            else
            {
                cardPart = YACard3PartV2.Create();

                cardPart.Init(engine, array, myPlayerIndex);
            }

            cardPart.update();

            RectTransform rt = cardPart.RectTransform;
            rt.anchoredPosition = new Vector2(0, 0);

            add(rt);
            cardPart.transform.SetSiblingIndex(1);
        }


        public void perksButtonPress()
        {
            engine.perksButtonPress();
        }


        public void removeRoayldiceAnimation()
        {
            wowPart.Hide();
        }


        /// <summary>
        /// It hides the animation first, so a new call restarts it rather than stacking another
        /// one.
        /// </summary>
        public void showRoayldiceAnimation(YAPlayer player)
        {
            Logger.debug("showRoayldiceAnimation()");
            removeRoayldiceAnimation();
            wowPart.show(player);
        }


        private void onRoyaldiceAnimClick()
        {
            Logger.debug("onRoyaldiceAnimClick()");
            removeRoayldiceAnimation();
        }


        /// <summary>
        /// Only when the intro is not showing: it hides the leave button and shows it again after
        /// one second.
        /// </summary>
        public void lockLeaveButton()
        {
            if (!intro.isShown())
            {
                leaveGame.SetVisible(false);
                TweenMax.delayedCall(1, delegate
                   {
                       leaveGame.SetVisible(true);
                   });
            }
        }


        /// <summary>
        /// Sets up the panel for a round. The timer's red threshold is set to 0 and the timer is
        /// hidden in tutorials. Perks are shown only when the player is neither snooping nor in a
        /// tutorial, and the auto button is hidden while snooping. The throw button starts
        /// disabled.
        /// </summary>
        public virtual void init(bool snoop, int mode, long roundId, Dictionary<int, YAPlayer> playerHash,
            bool isTutorial, YAGame game, YAPlayer myPlayer)
        {
         
            playerPanel.getTimer().setTimeToBecomeRed(0);
            superPotPart.init(mode);
            rollArrow.setVisible(false);
            playerPanel.getTimer().SetVisible(!isTutorial);
            var perksVisible = !snoop && !isTutorial;
            playerPanel.setPerksButtonVisible(perksVisible);
            playerPanel.setAutoButtonVisible(!snoop);
            removeRoayldiceAnimation();
            playerPanel.setTrowButtonEnabled(false);

            if (engine.getTurnMode() == YAConsts.TURN_MODE_REALTIME)
            {
                // Real-time games get a hurry-up timer whose time comes from config: the NORMAL
                // key for normal mode and the TRIPLE key for every other mode.
                playerPanel.getTimer()
                    .setHurryUp(true,
                        mode == YAConsts.MODE_NORMAL
                            ? Env.GetInt("HURRY_UP_REALTIME_NORMAL_TIME")
                            : Env.GetInt("HURRY_UP_REALTIME_TRIPLE_TIME"));
            }

            topList.init();

            if (engine.getTurnMode() == YAConsts.TURN_MODE_REALTIME)
            {
                // The result screen is filled with players only in real-time mode but is hidden in
                // every mode.
                realTimeResultScreen.Init(playerHash);
            }

            realTimeResultScreen.SetVisible(false);

            Logger.debug("snoop = " + snoop + " isTutorial = " + isTutorial + " perksButton.visible = " +
                         playerPanel.isPerksButtonVisible());
        }


        public void setDiceSkin(int diceId)
        {
            dicesController.setDiceSkin(diceId);
        }

        
        public void resetDice()
        {
            dicesController.ClearGameSpace();
        }


        public void hideDice()
        {
            dicesController.hideDice();
        }


        public void hideCursor()
        {
            cardPart.hideCursor();
        }


        public void showCursor()
        {
            cardPart.showCursor();
        }


        /// <summary>
        /// The cup switches at once. The card switches after delay milliseconds, converted to
        /// seconds for the tween, so a delay of 1500 waits 1.5 s.
        /// </summary>
        public void setCurrentPlayer(YAPlayer currentPlayer, int delay = 0)
        {
            cup.setCurrentPlayer(currentPlayer);

            
            if (delay == 0)
            {
                cardPart.setCurrentPlayer(currentPlayer);
            }
            else
            {
                TweenMax.delayedCall(delay / 1000.0, delegate { cardPart.setCurrentPlayer(currentPlayer); });
            }
        }


        /// <summary>
        /// Updates the card if one exists; in real-time mode it also refreshes this player's row in
        /// the top list and the result screen.
        /// </summary>
        public void afterCardFill(YAPlayer player)
        {
            if (cardPart != null)
            {
                cardPart.afterCardFill(player);
            }

            if (engine.getTurnMode() == YAConsts.TURN_MODE_REALTIME)
            {
                topList.updatePlayer(player);
                realTimeResultScreen.updatePlayer(player);
            }
        }


        /// <summary>
        /// Returns -1 when the top list was never created.
        /// </summary>
        public int getPlayerPlaceInRealtime(YAPlayer player)
        {
            if (topList != null)
            {
                return topList.getPlace(player);
            }

            return -1;
        }


        public void updateCard()
        {
            if (cardPart != null)
            {
                cardPart.update();
            }
        }


        /// <summary>
        /// The pot is formatted as a money string before it reaches the card; nothing happens when
        /// there is no card.
        /// </summary>
        public void setPot(long pot)
        {
            if (cardPart != null)
            {
                cardPart.setPot(UIUtils.moneyToStringC(pot, false));
            }
        }


        public int getDieValue(int index)
        {
            return dicesController.getDieValue(index);
        }


        public int getHoldedValueCount(int value)
        {
            return dicesController.getHoldedValueCount(value);
        }


        /// <summary>
        /// Creates and adds a new helper part of 263 by 269 on each call; dieHelperPart holds the
        /// latest one.
        /// </summary>
        public void showDiceHelperPart(int cellType)
        {
            dieHelperPart = YADiceHelperPart.Create(cellType);
            RectTransform rt = dieHelperPart.GetComponent<RectTransform>();
            add(rt);
            rt.anchoredPosition = new Vector2(0, 0);
            rt.sizeDelta = new Vector2(263, 269);
        }


        #region IYAGamePanel 
 

        
        public RectTransformPanel getView()
        {
            return this;
        }


        /// <summary>
        /// perkBonusHelper is also passed as true in triple mode when ENABLE_PERKS is off. The
        /// perks-left count is the number of the three helper flags that are false. For example,
        /// score helper on and the other two off gives 0 + 1 + 1 = 2.
        /// </summary>
        public void activatePerks(YAPlayer pl, bool perkScoreHelper, bool perkBonusHelper, bool usePerkDiceHelper,
            bool reinitDice, bool isMyPlayer, int mode)
        {
            if (usePerkDiceHelper)
            {
                dicesController.activateDiceHelper(pl, reinitDice, isMyPlayer);
            }

            cardPart.initPerks(perkScoreHelper,
                perkBonusHelper || (mode == YAConsts.MODE_TRIPLE && !Env.GetBoolean(DefaultKeySet.ENABLE_PERKS)));

            var perksAvailable = (perkScoreHelper ? 0 : 1) + (perkBonusHelper ? 0 : 1) + (usePerkDiceHelper ? 0 : 1);

            playerPanel.setPerksLeft(perksAvailable);
        }


        /// <summary>
        /// Refreshes every player's entry on the result screen, and also in the top list unless
        /// restoreTopList is false. The result screen must already exist, as Init ensures.
        /// </summary>
        public void restoreAvatars(Dictionary<int, YAPlayer> playerHash, bool restoreTopList = true)
        {
            foreach (var player in playerHash.Values)
            {
                realTimeResultScreen.updatePlayer(player);

                if (restoreTopList)
                {
                    topList.updatePlayer(player);
                }
            }
        }


        /// <summary>
        /// Only the player, the values and the two flags reach the dice controller; rollLeft and
        /// playerId are not used here.
        /// </summary>
        public void roll(YAPlayer pl, int[] values, int rollLeft, int playerId, bool usePerkDiceHelper,
            bool isMyPlayer)
        {
            dicesController.roll(pl, values, usePerkDiceHelper, isMyPlayer);
        }


        /// <summary>
        /// The UI's roll event goes to the engine. rollAction below is the engine's call back into
        /// the dice animation.
        /// </summary>
        public void rollActionEvent()
        {
            engine.rollAction();
        }


        public void rollAction()
        {
            dicesController.rollAction();
        }


        /// <summary>
        /// When checkHoldedDice is set, it recomputes whether throwing is still allowed after the
        /// die is freed.
        /// </summary>
        public void unhold(int dieIndex, bool usePerkDiceHelper, bool checkHoldedDice, bool isMyPlayer)
        {
            dicesController.unhold(dieIndex, usePerkDiceHelper, isMyPlayer);

            if (checkHoldedDice)
            {
                checkAllDiceHolded();
            }
        }


        public void setPerksVisible(bool vis)
        {
            playerPanel.setPerksButtonVisible(vis);
        }


        public bool isAutoButtonSelected()
        {
            return playerPanel.isAutoButtonSelected();
        }

        public void setAutoButtonSelected(bool selected)
        {
            playerPanel.setAutoButtonSelected(selected);
        }


        /// <summary>
        /// The throw button stays enabled while at least one die is still free; once every die is
        /// held, it turns off.
        /// </summary>
        public void checkAllDiceHolded()
        {
            setThrowButtonEnabled(!dicesController.isAllDiceHolded());
        }


        public void hold(int dieIndex, int boxIndex)
        {
            dicesController.hold(dieIndex, boxIndex);
        }


        /// <summary>
        /// Presses made while the button is disabled are ignored, so the engine only hears valid
        /// throws and the roll arrow hides only then.
        /// </summary>
        public void throwButtonPressed()
        {
            if (playerPanel.isThrowButtonEnabled())
            {
                engine.throwButtonPress();
                hideRollArrow();

            }

            Logger.debug("perksButton.visible = " + playerPanel.isPerksButtonVisible());
        }


        public void showRollArrow()
        {
            rollArrow.setVisible(true);
        }


        public void hideRollArrow()
        {
            rollArrow.setVisible(false);
        }


        /// <summary>
        /// If the cup is already on screen it is thrown; otherwise it first moves in. The index and
        /// colour are not used here.
        /// </summary>
        public void shakeCup(int index, bool firstThrow, string color)
        {
            if (cup.isShown())
            {
                cup.throwCup();
            }
            else
            {
                cup.moveIn();
            }
        }


        public void hideCup(int index, string color)
        {
            if (cup.isShown())
            {
                cup.moveOut();
            }
        }


        public void showCup(int index)
        {
            cup.show();
        }


        /// <summary>
        /// Also pushes the cached roll count again, so the panel's roll display stays in step with
        /// the button state.
        /// </summary>
        public void setThrowButtonEnabled(bool enabled)
        {
            playerPanel.setTrowButtonEnabled(enabled);
            setRollLeft(rollLeft);
        }


        public void setRandomDiceFinalPos(bool randomPos)
        {
        }


        public void setRollLeft(int rollLeft)
        {
            this.rollLeft = rollLeft;
            playerPanel.setRollLeft(rollLeft);
        }


        public void setScore(int value)
        {
            playerPanel.setScore(value);
        }


        public YAAlarmClock getTimer()
        {
            return playerPanel.getTimer();
        }


        public void setTotalGameTime(int gameTime)
        {
            playerPanel.getTimer().setTotalGameTime(gameTime);
        }


        public void synchTimers(int t)
        {
            playerPanel.getTimer().synch(t);
        }


        /// <summary>
        /// Starts the clock in its blue state with no reserved time; reservedTime can add some
        /// later.
        /// </summary>
        public void startTimers()
        {
            playerPanel.getTimer().start();
            playerPanel.getTimer().becomeBlue();
            playerPanel.getTimer().setReservedTime(0);
        }


        public float getCurrentTime()
        {
            return playerPanel.getTimer().getCurrentTime();
        }


        public void ForceCheckAllDiceHold(int dieIndex)
        {
        }


        public void stopTimers()
        {
            playerPanel.getTimer().stop();
        }


        public void resumeTimers()
        {
            playerPanel.getTimer().resume();
        }


        protected void update()
        {
        }


        #endregion

        /// <summary>
        /// Only changes the displayed amount, whether or not the jackpot part is visible.
        /// </summary>
        public void setJackpot(long jackpot)
        {
            superPotPart.SetJackpot(jackpot);
        }


        protected void onUpdateJackpot()
        {
        }


        public void initDies(YAPlayer pl, int[] values, bool[] hold, bool usePerkDiceHelper, bool myPlayer)
        {
            dicesController.initDies(pl, values, hold, usePerkDiceHelper, myPlayer);
        }


        public void reservedTime(int time)
        {
            playerPanel.getTimer().setReservedTime(time);
        }


        /// <summary>
        /// Returns false if either array is null. Otherwise it compares each index of kinds1 with
        /// the same index of kinds2: {1,2} and {1,2} give true, while {1,2} and {1,3} give false.
        /// </summary>
        public bool diceHelperKindCheckEquals(int[] kinds1, int[] kinds2)
        {
            if (kinds1 == null || kinds2 == null) return false;

            for (var i = 0; i < kinds1.Length; i++)
            {
                if (kinds1[i] != kinds2[i])
                {
                    return false;
                }
            }

            return true;
        }


        public void onRoundFinished()
        {
            if (engine.getTurnMode() == YAConsts.TURN_MODE_REALTIME)
            {
                realTimeResultScreen.onRoundFinished();
            }
        }


        public void updatePlayersStatus()
        {
        }


        /// <summary>
        /// The card is told about the departure in every mode; in real-time mode the top list and
        /// result screen also refresh that player.
        /// </summary>
        public void playerLeft(YAPlayer player)
        {
            cardPart.playerLeft(player);

            if (engine.getTurnMode() == YAConsts.TURN_MODE_REALTIME)
            {
                topList.updatePlayer(player);
                realTimeResultScreen.updatePlayer(player);
            }
        }


        public void setCubesVisible(bool value)
        {
            if (cubes != null)
            {
                cubes.SetVisible(value);
            }
        }


        public void disableMoveConfirmButton()
        {
            if (cardPart != null)
            {
                cardPart.disableMoveConfirmButton();
            }
        }


        /// <summary>
        /// Every sub-part goes under the "container" child of this object's first child, keeping
        /// its local layout because worldPositionStays is false.
        /// </summary>
        public void add(RectTransform t)
        {
            var cont = gameObject.transform.GetChild(0).transform;
            t.SetParent(cont.Find("container").transform, false);
        }


        /// <summary>
        /// Unity destroys the object at the end of the current frame, not immediately.
        /// </summary>
        public void remove(GameObject t)
        {
            Object.Destroy(t);
        }
        public void TimerBecomeBlue()
        {
            getTimer().becomeBlue();
        }
        public void TimerBecomeRed()
        {
            getTimer().becomeRed();
        }
        /// <summary>
        /// False when the result screen was never created.
        /// </summary>
        public bool resultScreenIsVisible()
        {
            return realTimeResultScreen != null && realTimeResultScreen.IsVisible();
        }
    }
}
