/*
 * Runs the portrait game screen: it builds the screen's view, its footer, header, menu, result and
 * waiting screens, an opponent-turn banner and a royal-dice animation, then forwards engine calls
 * to the dice controller, the score card and those screens. Init(engine) must run first, because
 * it wires the dice controller, hold panel and cup. initCard must come before init(...), because
 * init and the state changes it triggers use yaCard. The gameState field decides which action the
 * footer's helper button runs. The cached rollLeft and the dice hold state together decide whether
 * the throw button is enabled. Chat events from the client content pane are coloured per player
 * and shown in the header.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.selmeren.client;
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using com.selmeren.util.support;
using DG.Tweening;
using games.renranex.client.engine;
using games.renranex.client.parts;
using games.renranex.common.cmd;
using UnityEngine;
using UnityEngine.Events;
using System.Linq;
using Rect = UnityEngine.Rect;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

namespace games.renranex.client.hybrid
{
    public class YAGamePanelPortrait : SimplePresenter<YAGamePanelPortraitView>, IYAGamePanel
    {
        protected IYACupPart cup;
        private YAWowPart wowPart;
        protected DicesController dicesController;
        protected GameObject cubes;
        protected YAHybridHoldPanel yaHoldPanel;
        protected YAEngine engine;

        /// <summary>
        /// Last roll count passed to setRollLeft. setThrowButtonEnabled and throwButtonPressed read
        /// it again.
        /// </summary>
        private int rollLeft;

        protected YATutorialArrowPart tutorialArrow;
        protected YADiceHelperPart dieHelperPart;

        /// <summary>
        /// Holder frame names, indexed by player index 0 to 3 in setCurrentPlayer. Index 4 is the
        /// default frame that initCard applies when it builds a new card.
        /// </summary>
        protected readonly string[] diceHolderFrames = { "dice_holder_blue", "dice_holder_green", "dice_holder_purple", "dice_holder_orange", "dice_holder_default" };

        protected HeaderPresenter headerPresenter;
        private YAIngameMenu menu;

        private YAPortraitFinishedResultScreen resultScreen;
        private OpponentTurnInfo opponentTurnInfo;
        private YAPortraitRoundResultWaiting gameRoundResultWaiting;
        protected YAPortraitResultFull fullRoundResult;
        private RoyalDiceWinAnimation royalDiceWinAnimationAnimation;

        protected YACardPortrait yaCard;
        protected IYACardPartV2 cardPart;

        /// <summary>
        /// Current screen state. SetGameState ignores a repeat of this value, so the helper-button
        /// listeners are only rebound when the state really changes.
        /// </summary>
        private GameState gameState = GameState.None;

        /// <summary>
        /// The view is initialised before the sub-presenters are built on its RectTransform. The
        /// chat view is attached last.
        /// </summary>
        public YAGamePanelPortrait()
        {
            view.Init (this);
            CreatePresenters(view.RectTransform);
            InitIngameChat(view.RectTransform);
        }

        public FooterPresenter playerPanel { get; private set; }

        private YAIntroPortrait intro
        {
            get
            {
                return view.Intro;
            }
        }

        protected YAPlayer[] ingamePlayers;
        private bool snoop;
        /// <summary>
        /// Game mode of the card built last. initCard compares it with the engine's mode to decide
        /// whether the existing card can be kept.
        /// </summary>
        protected YAEngine.GameMode prevGameMode = YAEngine.GameMode.None;
        /// <summary>
        /// Set by showRoayldiceAnimation. It is consumed once, after the next dice-move animation
        /// finishes in MoveDiceToPredefinePosition.
        /// </summary>
        private bool isRoyalDice;

        public YAIngameMenu Menu
        {
            get
            {
                return menu;
            }
        }

        /// <summary>
        /// Subscribes to gestures and quick chat from the hybrid chat, and to quick chat from the
        /// plain chat. Both chats feed the same OnQuickChat handler, and the hybrid chat view is
        /// placed inside the game panel.
        /// </summary>
        private void InitIngameChat(RectTransform gamePanel)
        {
            Env.GetClient().contentPane.hybridChat.OnGesture += OnGesture;
            Env.GetClient().contentPane.hybridChat.OnQuickChat += OnQuickChat;
            Env.GetClient().contentPane.chat.OnQuickChat += OnQuickChat;
            gamePanel.AddChildAndReset(Env.GetClient().contentPane.hybridChat.GetView());
        }

        /// <summary>
        /// Builds an opening tag from a localized string chosen by the player's colour, for example
        /// "&lt;" + the blue string + "&gt;". The Blue case and the default case give the same tag.
        /// </summary>
        private string GetQuickChatColor(int uid)
        {
            var yaPlayer = (YAPlayer)Env.GetPlayer(uid);
            YAPlayer.PlayerColor col = yaPlayer.getColor();
            switch (col)
            {
                case YAPlayer.PlayerColor.Blue:
                    return "<" + Env.GetString("QUICK_CHAT_PLAYERNAME_COLOR_BLUE") + ">";

                case YAPlayer.PlayerColor.Green:
                    return "<" + Env.GetString("QUICK_CHAT_PLAYERNAME_COLOR_GREEN") + ">";

                case YAPlayer.PlayerColor.Orange:
                    return "<" + Env.GetString("QUICK_CHAT_PLAYERNAME_COLOR_ORANGE") + ">";

                case YAPlayer.PlayerColor.Purple:
                    return "<" + Env.GetString("QUICK_CHAT_PLAYERNAME_COLOR_PURPLE") + ">";

                default:
                    return "<" + Env.GetString("QUICK_CHAT_PLAYERNAME_COLOR_BLUE") + ">";
            }
        }

        /// <summary>
        /// Marked messages look like "&lt;#color&gt;Player1&lt;/color&gt;: hi". The name is the
        /// text between the open tag and the first "&lt;/color&gt;". That name's id picks the
        /// colour tag, and a space is put before the colon. Unmarked messages are split on spaces,
        /// and only the first word is looked up as a player. If it matches, every occurrence of
        /// that player's name is wrapped in its colour tag. The result always replaces the header's
        /// chat message.
        /// </summary>
        private void OnQuickChat(string message)
        {
            var openTag = "<#color>";
            if (message.StartsWith(openTag))
            {
                var tempStartInd = openTag.Length;
                var tempEndInd = message.IndexOf("</color>", tempStartInd, StringComparison.Ordinal);

                var name = message.Substring(tempStartInd, tempEndInd - tempStartInd);
                var uid = Env.GetPlayer(name).getId();

                message = message.Replace(openTag, GetQuickChatColor(uid));
                message = message.Replace("</color>:", "</color> :");
            }
            else
            {
                var splitMessage = message.Split(' ');
                var player = splitMessage.Select(p => Env.GetPlayer(p)).FirstOrDefault();

                if (player != null)
                {
                    var playerId = player.getId();
                    var color = GetQuickChatColor(playerId);

                    message = message.Replace(player.Name, color + player.Name + "</color>");
                }
            }

            headerPresenter.View.ChatMsg = message;
        }


        /// <summary>
        /// A null or empty gesture is passed on to the card as string.Empty, so the card never
        /// receives null.
        /// </summary>
        private void OnGesture(string player, string gesture)
        {
            if (string.IsNullOrEmpty(gesture))
            {
                yaCard.OnGesture(player, string.Empty);
            }
            else
            {
                yaCard.OnGesture(player, gesture);
            }
        }

        /// <summary>
        /// Each result, waiting and animation screen starts hidden. The header's settings action is
        /// bound to menu.Show.
        /// </summary>
        private void CreatePresenters(RectTransform parent)
        {
            playerPanel = new FooterPresenter(parent);
            headerPresenter = new HeaderPresenter(parent);
            menu = new YAIngameMenu();
            menu.Hide();
            resultScreen = new YAPortraitFinishedResultScreen(parent);
            resultScreen.Hide();

            headerPresenter.SetSettingAchion(menu.Show);
            opponentTurnInfo = new OpponentTurnInfo(parent);
            gameRoundResultWaiting = new YAPortraitRoundResultWaiting(parent);
            gameRoundResultWaiting.Hide();
            CreateFullRoundResult(parent);
            royalDiceWinAnimationAnimation = new RoyalDiceWinAnimation(parent);
            royalDiceWinAnimationAnimation.Hide();
        }

        /// <summary>
        /// Virtual, so a subclass can supply a different full-round result screen. It must still
        /// assign fullRoundResult, which init and ShowResultScreen call Hide, InitInfo and Show on.
        /// </summary>
        public virtual void CreateFullRoundResult(RectTransform parent)
        {
            fullRoundResult = new YAPortraitResultFull(parent);
            fullRoundResult.Hide();
        }


        public void ShowHybridFinishedResult()
        {
            resultScreen.Show(ingamePlayers, GetMyPlayer());
        }

        public RectTransformPanel getView()
        {
            return view;
        }

        /// <summary>
        /// The dice controller gets its panel, engine, cubes and hold panel before its Init runs.
        /// isHybridRD is set only after Init. wowPart is cleared on every call.
        /// </summary>
        public virtual void Init(YAEngine engine)
        {
            this.engine = engine;


            dicesController = view.DiceController;
            cubes = view.Cubes;
            yaHoldPanel = view.HoldPanel;
            cup = view.cup;
            cup.init(this);
            wowPart = null;

            dicesController.GamePanel = this;
            dicesController.Engine = engine;
            dicesController.Cubes = cubes;
            dicesController.yaHoldPanel = yaHoldPanel;
            dicesController.Init();
            dicesController.isHybridRD = true;
            playerPanel.gamepanel = this;

            // The intro is initialised only when intros are enabled and the view has an intro.
            if (IsIntroEnable() && intro)
            {
                intro.init(this);
            }
        }

        protected virtual bool IsIntroEnable()
        {
            return true;
        }

        public void onTimerChange()
        {

        }

        /// <summary>
        /// Hides the card, the footer and the cup for the intro. onIntroFinished brings the card
        /// and footer back.
        /// </summary>
        public void start(Dictionary<int, YAPlayer> playerHash)
        {
            cardPart.hide();
            playerPanel.Hide();
            cup.moveOut();

            if (IsIntroEnable())
            {
                intro.show();
                intro.play(playerHash);
            }
        }

        /// <summary>
        /// Hides the intro and tells the engine it is over before the card and footer reappear.
        /// </summary>
        public void onIntroFinished()
        {
            intro.hide();

            engine.onIntroFinished();
            cardPart.show();
            playerPanel.Show();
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
        /// When a card exists and the engine's mode equals prevGameMode, the card is kept and only
        /// refilled for the new players. Otherwise the old card is destroyed, and a triple-mode
        /// card is built for TripleRealTime or TripleTurnBase and a normal card for any other mode.
        /// Only the rebuild path resets the dice, sets the default holder frame and updates
        /// prevGameMode.
        /// </summary>
        public virtual void initCard(YAPlayer[] array, int mode, int myPlayerIndex)
        {
            if (yaCard != null && engine.getGameMode() == prevGameMode)
            {
                // The kept card is set up again for this game's players.
                yaCard.SetPlayerCount(array.Length);
                cardPart.Init(engine, array, myPlayerIndex);
                yaCard.SetAvatarColors(array);
                cardPart.update();
                return;
            }
            if (yaCard != null)
                yaCard.DestroyAndReset();

            if (engine.getGameMode() == YAEngine.GameMode.TripleRealTime ||
                engine.getGameMode() == YAEngine.GameMode.TripleTurnBase
            )
            {
                yaCard = new YACardPortraitTripleMode(view.RectTransform);
            }
            else
            {
                yaCard = new YACardPortrait(view.RectTransform);
            }

            yaCard.SetOnRowClickListener(onRowClick);
            cardPart = yaCard;

            resetDice();
            yaHoldPanel.SetDefaultDiceHolderColor(diceHolderFrames[4]);
            yaCard.SetPlayerCount(array.Length);
            cardPart.Init (engine, array, myPlayerIndex);
            yaCard.SetAvatarColors(array);
            cardPart.update();

            prevGameMode = engine.getGameMode();
        }

        /// <summary>
        /// The clicked row type is narrowed to a byte and sent to the engine together with the card
        /// column.
        /// </summary>
        protected void onRowClick(CardRowType rowType, Vector3 position, int column)
        {
            engine.userMove(column, (byte)rowType);
        }

        public void perksButtonPress()
        {
            engine.perksButtonPress();
        }


        public void removeRoayldiceAnimation()
        {
            royalDiceWinAnimationAnimation.Hide();
        }

        public void showRoayldiceAnimation(YAPlayer player)
        {
            isRoyalDice = true;
        }


        public void lockLeaveButton()
        {

        }

        /// <summary>
        /// Perks show only for a non-snoop, non-tutorial game, and the auto button only when not
        /// snooping. The throw button starts disabled. ingamePlayers takes the dictionary's values
        /// in its enumeration order. The final CheckGameFinished picks the starting state from the
        /// moves left.
        /// </summary>
        public virtual void init(bool snoop, int mode, long roundId, Dictionary<int, YAPlayer> playerHash, bool isTutorial, YAGame game, YAPlayer myPlayer)
        {
            this.snoop = snoop;
            gameState = GameState.None;
            bool runtimePerkVisibility = !snoop && !isTutorial;
            playerPanel.setPerksButtonVisible(runtimePerkVisibility);
            playerPanel.setAutoButtonVisible(!snoop);
            removeRoayldiceAnimation();

            playerPanel.setTrowButtonEnabled(false);
            ingamePlayers = playerHash.Values.ToArray();

            resultScreen.Hide();
            fullRoundResult.Hide();

            Logger.debug("snoop = " + snoop + " isTutorial = " + isTutorial + " perksButton.visible = " + playerPanel.isPerksButtonVisible());
            SetGamePanelUIModeByGameMode(engine.getGameMode());
            CheckGameFinished();
        }

        public void SetGamePanelUIModeByGameMode(YAEngine.GameMode mode)
        {
            playerPanel.SetGameMode(mode);
            headerPresenter.SetGameMode(mode);
            yaCard.SetGameMode(mode);
        }

        /// <summary>
        /// Spectators never change state here. For your own player, zero moves left means your card
        /// is full and the waiting screen for the others is shown. Any other count means the game
        /// is in progress.
        /// </summary>
        protected virtual void CheckGameFinished()
        {
            if (snoop)
                return;

            int movesLeft = GetMyPlayer().getCard().getMovesLeft();

            if (movesLeft == 0)
            {
                SetGameState(GameState.WaitingForPlayersInfoShow);
            }
            else
            {
                SetGameState(GameState.GameInProgress);
            }
        }

        /// <summary>
        /// Linear search of ingamePlayers for the local user's id. Returns null when the local user
        /// is not among them.
        /// </summary>
        public virtual YAPlayer GetMyPlayer()
        {
            var meId = Env.GetMe<YAPlayer>().getId();
            foreach (var player in ingamePlayers)
            {
                if (meId == player.getId())
                {
                    return player;
                }
            }

            return null;
        }

        public enum GameState
        {
            None,
            GameInProgress,
            GameFinishedResultShow,
            GameFinishedResultHide,
            WaitingForPlayersInfoShow,
            WaitingForPlayersInfoHide,
            FinishedHybridGameResultShow,
            FinishedHybridGameResultHide,
        }

        /// <summary>
        /// Every state except GameInProgress hides the move buttons for the local player.
        /// Helper-button states first remove all listeners, so the button runs exactly one action.
        /// A Hide state's helper reopens what its Show state displayed. GameInProgress and
        /// WaitingForPlayersInfoShow leave the current listener as it is.
        /// </summary>
        public void SetGameState(GameState newGameState)
        {
            if (gameState == newGameState)
            {
                return;
            }
            gameState = newGameState;
            if (gameState != GameState.GameInProgress)
            {
                yaCard.HideButtonsForMove(GetMyPlayer());//always hide buttons forward button
            }
            playerPanel.setGameState(newGameState);
            switch (newGameState)
            {
                case GameState.GameFinishedResultShow:
                    resetDice();
                    gameRoundResultWaiting.Hide();
                    playerPanel.View.HelperButtonClickedEvent.RemoveAllListeners();
                    playerPanel.View.HelperButtonClickedEvent.AddListener(delegate { fullRoundResult.Show(); });
                    break;
                case GameState.GameFinishedResultHide:
                    resetDice();
                    playerPanel.View.HelperButtonClickedEvent.RemoveAllListeners();
                    playerPanel.View.HelperButtonClickedEvent.AddListener(delegate { gameRoundResultWaiting.View.Show(); });
                    break;
                case GameState.GameInProgress:
                    resultScreen.Hide();
                    break;
                case GameState.WaitingForPlayersInfoShow:
                    ShowWaitingScreen();
                    break;
                case GameState.WaitingForPlayersInfoHide:
                    playerPanel.View.HelperButtonClickedEvent.RemoveAllListeners();
                    // Closing the waiting screen moves to WaitingForPlayersInfoHide through
                    // ShowWaitingScreen's callback. The helper button then returns to
                    // WaitingForPlayersInfoShow, so the player can toggle the screen repeatedly.
                    playerPanel.View.HelperButtonClickedEvent.AddListener(delegate { SetGameState(GameState.WaitingForPlayersInfoShow); });
                    break;

                case GameState.FinishedHybridGameResultShow:
                    playerPanel.View.HelperButtonClickedEvent.RemoveAllListeners();
                    playerPanel.View.HelperButtonClickedEvent.AddListener(delegate { resultScreen.Show(ingamePlayers, GetMyPlayer()); });
                    break;

                case GameState.FinishedHybridGameResultHide:
                    playerPanel.View.HelperButtonClickedEvent.RemoveAllListeners();
                    playerPanel.View.HelperButtonClickedEvent.AddListener(delegate { resultScreen.View.Show(ingamePlayers, GetMyPlayer()); });
                    break;
            }
        }

        /// <summary>
        /// The waiting screen gets the current players and the local player before it opens. Its
        /// close callback switches the state to the Hide variant.
        /// </summary>
        public void ShowWaitingScreen()
        {
            gameRoundResultWaiting.InitInfoForWaiting(ingamePlayers, GetMyPlayer());
            gameRoundResultWaiting.Show(() => { SetGameState(GameState.WaitingForPlayersInfoHide); });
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
        /// The holder frame is chosen by the player's index; for example, index 2 selects
        /// "dice_holder_purple". For an opponent's turn, the banner is shown and the footer is
        /// hidden in its callback. For the local player's turn, the banner hides first and the
        /// footer is shown after that.
        /// </summary>
        public void setCurrentPlayer(YAPlayer currentPlayer, int delay = 0)
        {
            cup.setCurrentPlayer(currentPlayer);
            string color = diceHolderFrames[currentPlayer.getIndex()];
            yaHoldPanel.SetDiceHolderColor(color);
            delay = 0;
            if (delay == 0)
            {
                cardPart.setCurrentPlayer(currentPlayer);
            }
            else
            {
                TweenMax.delayedCall(delay / 1000d, delegate { cardPart.setCurrentPlayer(currentPlayer); });
            }

            if (currentPlayer.getId() != Env.GetMe().getId())
            {
                opponentTurnInfo.Show(currentPlayer.Name, delegate { playerPanel.Hide(); });
            }
            else
            {
                opponentTurnInfo.Hide(delegate { playerPanel.Show(); });
            }
        }

        /// <summary>
        /// After a fill, the game-finished check runs again. The fill that uses your last move
        /// therefore switches the screen to the waiting state.
        /// </summary>
        public void afterCardFill(YAPlayer player)
        {
            yaCard.HideButtonsForMove(player);
            if (cardPart != null)
            {
                cardPart.afterCardFill(player);
            }
            CheckGameFinished();
        }

        /// <summary>
        /// The waiting screen is only refreshed while it is in its shown state. The card is updated
        /// whenever one exists.
        /// </summary>
        public void updateCard()
        {
            if (gameState == GameState.WaitingForPlayersInfoShow)
            {
                gameRoundResultWaiting.UpdateUsersInfo(ingamePlayers);
            }
            if (cardPart != null)
            {
                cardPart.update();
            }
        }

        /// <summary>
        /// The pot is formatted with UIUtils.moneyToStringC before it goes to the card. Nothing
        /// happens before a card exists.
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
        /// A new helper part is created on each call and stored in dieHelperPart. It is anchored at
        /// zero with a fixed 263 by 269 size.
        /// </summary>
        public void showDiceHelperPart(int cellType)
        {
            dieHelperPart = YADiceHelperPart.Create(cellType);
            RectTransform dieHelperPartRt = dieHelperPart.GetComponent<RectTransform>();
            add(dieHelperPartRt);
            dieHelperPartRt.anchoredPosition = new Vector2(0f, 0f);
            dieHelperPartRt.sizeDelta = new Vector2(263f, 269f);
        }

        /// <summary>
        /// The bonus helper is on when requested, or in mode 1 when the ENABLE_PERKS setting is off
        /// or absent, because it defaults to false. For example, mode 1 with perks disabled passes
        /// true even if perkBonusHelper is false.
        /// </summary>
        public void activatePerks(YAPlayer pl, bool perkScoreHelper, bool perkBonusHelper, bool usePerkDiceHelper, bool reinitDice, bool isMyPlayer, int mode)
        {
            if (usePerkDiceHelper)
            {
                dicesController.activateDiceHelper(pl, reinitDice, isMyPlayer);
            }
            cardPart.initPerks(perkScoreHelper, perkBonusHelper || (mode == 1 && !Env.GetBoolean(DefaultKeySet.ENABLE_PERKS, false)));
        }

        public void restoreAvatars(Dictionary<int, YAPlayer> playerHash, bool restoreTopList = true)
        {
        }


        public void roll(YAPlayer pl, int[] values, int rollLeft, int playerId, bool usePerkDiceHelper, bool isMyPlayer)
        {
            dicesController.roll(pl, values, false, isMyPlayer);
        }

        public void rollActionEvent()
        {
            engine.rollAction();
        }

        public void ScaleDown()
        {

        }

        public void ScaleUp()
        {

        }

        public void rollAction()
        {
            dicesController.rollAction();
        }

        /// <summary>
        /// The throw button is re-evaluated only when the caller asks for it.
        /// </summary>
        public void unhold(int dieIndex, bool usePerkDiceHelper, bool checkHoldedDice, bool isMyPlayer)
        {
            dicesController.unhold(dieIndex, yaHoldPanel);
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
        /// The throw button is first enabled when at least one die is free. setThrowButtonEnabled
        /// then reapplies setRollLeft, which turns it off again when no rolls remain. For example,
        /// with rollLeft 0 and two free dice it ends disabled, and with rollLeft 2 and all dice
        /// held it is also disabled.
        /// </summary>
        public void checkAllDiceHolded()
        {
            setThrowButtonEnabled(!dicesController.isAllDiceHolded());
        }

        /// <summary>
        /// Counts held dice and records the ID of the last free die. The throw button is disabled
        /// only when exactly four dice are held and the free one is diceindex. For example, with
        /// IDs 0 to 4 and only 3 free, a call with 3 disables it.
        /// </summary>
        public void ForceCheckAllDiceHold(int diceindex)
        {
            int count = 0;
            int index = -1;
            for (int i = 0; i < dicesController.Dices.Count; i++)
            {
                Dice d = dicesController.Dices[i];
                if (d.IsHold)
                {
                    count++;
                }
                else
                {
                    index = d.ID;
                }
            }
            if (count == 4 && index == diceindex)
            {
                setThrowButtonEnabled(false);
            }
        }

        public bool resultScreenIsVisible()
        {
            return false;
        }

        public void hold(int dieIndex, int boxIndex)
        {
            dicesController.hold(dieIndex, boxIndex);
            checkAllDiceHolded();
        }

        /// <summary>
        /// A press while the button is disabled does nothing. rollLeft is read after the engine
        /// handles the throw. While it is not zero, the move buttons for the engine's current
        /// player are hidden, forced hidden by the true argument.
        /// </summary>
        public void throwButtonPressed()
        {
            if (playerPanel.isThrowButtonEnabled())
            {
                engine.throwButtonPress();

                hideRollArrow();

                if (rollLeft != 0)
                {
                    yaCard.HideButtonsForMove(engine.GetCurrentPlayer(), true);
                }
            }
            Logger.debug("perksButton.visible = " + playerPanel.isPerksButtonVisible());
        }

        public void showRollArrow()
        {
        }

        public void hideRollArrow()
        {
        }

        public void shakeCup(int index, bool firstThrow, string color)
        {
            cup.throwCup();
        }

        public void hideCup(int index, string color)
        {
        }

        public void showCup(int index)
        {
        }

        /// <summary>
        /// Always re-runs setRollLeft with the cached count, so an exhausted roll count can
        /// override the enabled value just set.
        /// </summary>
        public void setThrowButtonEnabled(bool enabled)
        {
            playerPanel.setTrowButtonEnabled(enabled);
            setRollLeft(rollLeft);
        }

        public void setRandomDiceFinalPos(bool randomPos)
        {
        }

        /// <summary>
        /// Stores the count before checking. It disables the throw button only when rolls are used
        /// up and some die is still free, and it never enables the button itself.
        /// </summary>
        public void setRollLeft(int rollLeft)
        {
            this.rollLeft = rollLeft;
            if (!dicesController.isAllDiceHolded() && rollLeft == 0)
            {
                playerPanel.setTrowButtonEnabled(false);
            }
            playerPanel.setRollLeft(rollLeft);
        }


        public void setScore(int value)
        {
            playerPanel.setScore(value);
        }

        /// <summary>
        /// The timer lives in the card's view, so each timer method below needs initCard to have
        /// created yaCard.
        /// </summary>
        protected YAAlarmClock Timer
        {
            get
            {
                return yaCard.View.Timer;
            }
        }

        /// <summary>
        /// Each call adds another OnTimeChang subscription to the timer's update event.
        /// </summary>
        public void setTotalGameTime(int gameTime)
        {
            Timer.setTotalGameTime(gameTime);
            Timer.OnUpdate += OnTimeChang;
        }

        /// <summary>
        /// Mirrors the card timer's current time on the waiting screen.
        /// </summary>
        void OnTimeChang()
        {
            gameRoundResultWaiting.UpdateTime(Timer.getCurrentTime());
        }

        public void synchTimers(int t)
        {
            Timer.synch(t);
        }

        /// <summary>
        /// Reserved time is reset to zero after the timer starts.
        /// </summary>
        public void startTimers()
        {
            Timer.StartTimer();
            Timer.setReservedTime(0);
        }

        public void stopTimers()
        {
            Timer.stop();
        }

        /// <summary>
        /// Unlike the other timer methods, this one skips the call when no card exists yet.
        /// </summary>
        public void resumeTimers()
        {
            if (yaCard != null)
			{
                Timer.resume();
			}
        }

        protected void update()
        {
        }

        /// <summary>
        /// Fills the "&lt;points&gt;" placeholder of the localized label with the normal jackpot
        /// points when engine.Mode is 0, and the triple points otherwise. The jackpot is only shown
        /// when intros are enabled.
        /// </summary>
        public void setJackpot(long jackpot)
        {
            string strPointsWin = Env.GetString("LB_POINTS_TO_WIN_JACKPOT").Replace(
                "<points>", Convert.ToString(Env.GetInt((engine.Mode == 0 ? "JACKPOT_NORMAL_POINTS" : "JACKPOT_TRIPPLE_POINTS"))));
            if (IsIntroEnable())
            {
                intro.SetJackPotAndPoints(jackpot, strPointsWin);
            }
        }

        /// <summary>
        /// When the engine reports three rolls left, the move buttons are force-hidden and the dice
        /// stay where initDies placed them. Otherwise the free dice are moved to their predefined
        /// slots.
        /// </summary>
        public void initDies(YAPlayer pl, int[] values, bool[] hold, bool usePerkDiceHelper, bool myPlayer)
        {
            dicesController.initDies(pl, values, hold, usePerkDiceHelper, myPlayer);

            if (engine.getRollLeft() == 3)
            {
                yaCard.HideButtonsForMove(pl, true);                    
            }
            else
            {
                MoveDiceToPredefinePosition();
            }
        }

        public void reservedTime(int time)
        {
            Timer.setReservedTime(time);
        }


        /// <summary>
        /// Returns false if either array is null. Otherwise it compares element by element over
        /// kinds1's length and returns false at the first difference.
        /// </summary>
        public bool diceHelperKindCheckEquals(int[] kinds1, int[] kinds2)
        {
            if (kinds1 == null || kinds2 == null)
                return false;
            for (var i = 0; i < kinds1.Length; i++)
            {
                if (kinds1[i] != kinds2[i]) return false;
            }
            return true;
        }

        public void onRoundFinished()
        {
        }

        public void updatePlayersStatus()
        {

        }

        public void playerLeft(YAPlayer player)
        {
            cardPart.playerLeft(player);
        }

        /// <summary>
        /// Does nothing when Init has not supplied cubes.
        /// </summary>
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

        public void add(RectTransform t)
        {
        }

        public void remove(GameObject t)
        {
        }

        public void TimerBecomeBlue()
        {
        }

        public void TimerBecomeRed()
        {
        }

        public int getPlayerPlaceInRealtime(YAPlayer getMe)
        {
            return -1;
        }

        public float getCurrentTime()
        {
            return Timer.getCurrentTime();
        }


        public void postRollAction()
        {
            MoveDiceToPredefinePosition();
        }

        /// <summary>
        /// The slot index counts every die, held ones included, so each free die goes to the slot
        /// for its own position. Each free die gets a 0.3 second move tween and a rotation tween to
        /// its normalized angle. Once every tween stops, the pending royal-dice animation plays
        /// once, the throw button is re-evaluated, and the move buttons appear if the local user is
        /// the current player. With no free dice the list is empty, and the callback runs one frame
        /// later.
        /// </summary>
        public void MoveDiceToPredefinePosition()
        {
            var delay = 0;

            var allMoveTweens = new List<Tweener>();
            var index = -1;
            checkAllDiceHolded();//check if player has complete hand 
            foreach (var d in dicesController.Dices)
            {
                index++;
                if (d.IsHold)
                {
                    continue;
                }
                var predefinePos = yaHoldPanel.getPredefinePositionByIndex(index);
                allMoveTweens.Add(d.MoveTo(predefinePos, 0.3f, delay));
                allMoveTweens.Add(d.transform.DORotate(d.normalizedRotation(d.transform.rotation.eulerAngles), 0.3f).SetDelay(delay));
            }

            Env.StartCoroutine(WaitAllAnimFinished(allMoveTweens, () =>
               {
                   if (isRoyalDice)
                   {
                       royalDiceWinAnimationAnimation.Show();
                       isRoyalDice = false;
                   }
                   setThrowButtonEnabled(!dicesController.isAllDiceHolded());
                   if (engine.isMeCurrentPlayer())
                   {
                       yaCard.ShowButtonsForMove(engine.GetCurrentPlayer());
                   }
                   ScaleUp();
               }
            ));
        }

        /// <summary>
        /// Yields one frame before the first check, so the callback never runs in the frame that
        /// started the tweens. It polls every frame until no tween reports IsPlaying.
        /// </summary>
        IEnumerator WaitAllAnimFinished(List<Tweener> allMoveTweens, Action allAnimationFinished)
        {
            bool allAnimStop = false;
            while (!allAnimStop)
            {
                yield return null;
                allAnimStop = allMoveTweens.All(x => !x.IsPlaying());
            }
            if (allAnimationFinished != null)
                allAnimationFinished();
        }

        public void postOppMove(YAPlayer player)
        {

        }


        /// <summary>
        /// The state is set first, which resets the dice and binds the helper button to reopen the
        /// full result. The players are keyed by Name, so ToDictionary throws if two players share
        /// a name. The card timer is stopped last.
        /// </summary>
        public virtual void ShowResultScreen(SYARoundResult msg)
        {
            SetGameState(GameState.GameFinishedResultShow);
            fullRoundResult.InitInfo(msg, ingamePlayers.ToDictionary(x => x.Name, x => x));
            fullRoundResult.Show();
            Timer.StopTimer();
        }

        /// <summary>
        /// Shows the final result and then binds the helper button to show it again.
        /// </summary>
        public void ShowFinishedHybridGameInfo()
        {
            resultScreen.Show(ingamePlayers, GetMyPlayer());
            SetGameState(GameState.FinishedHybridGameResultShow);
        }

        protected override YAGamePanelPortraitView CreateView()
        {
            // Loads the view from the "game/YAGamePanelPortrait" prefab and returns its
            // YAGamePanelPortraitView component.
            return Env.GetPrefab2("game/YAGamePanelPortrait").GetComponent<YAGamePanelPortraitView>();
        }

        public string GetCardRowTypeName(CardRowType type)
        {
            return yaCard.GetCardRowTypeName(type);
        }
    }
}
