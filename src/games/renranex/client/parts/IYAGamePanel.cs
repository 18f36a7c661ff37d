using System.Collections.Generic;
using System.Timers;

using com.selmeren.client.gui.ugui;


using UnityEngine;
using games.renranex.client.hybrid;
using games.renranex.common.cmd;
using games.renranex.client.engine;
using DG.Tweening;
using com.selmeren.util;
using com.selmeren.client.content.notify;
using com.selmeren.client.nio.cmd.support;
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.data.player;
using com.selmeren.client.data.tracking.aws;
using games.renranex.client.panels;

using games.renranex.client.panels.partymode;
using com.selmeren.client.nio.elritec;
#if (UNITY_IOS || UNITY_ANDROID)
using P31.Core.Utils;
#endif
using com.selmeren.client.content.notify.view;

namespace games.renranex.client.parts {
    public interface IYAGamePanel {
        void Init(YAEngine engine);

		void onTimerChange();

		void start(Dictionary<int, YAPlayer> playerHash);

        void onIntroFinished();

		void enableTutorialArrow(int waitingForCell, int myPlayerIndex);

		void hideTutorialArrow();

		void showTutorialArrow(int x, int y);

		void initCard(YAPlayer[] array, int mode, int myPlayerIndex);

		void perksButtonPress();

		void removeRoayldiceAnimation();

		void showRoayldiceAnimation(YAPlayer player);

		void lockLeaveButton();

		void init(bool snoop, int mode, long roundId, Dictionary<int, YAPlayer> playerHash, bool isTutorial, YAGame game, YAPlayer myPlayer);

		void setDiceSkin(int diceId);

		void resetDice();

		void hideDice();

		void hideCursor();

		void showCursor();

		void setCurrentPlayer(YAPlayer currentPlayer, int delay = 0);

		void afterCardFill(YAPlayer player);

		void updateCard();

		void setPot(long pot);

		int getDieValue(int index);

		int getHoldedValueCount(int value);

		void showDiceHelperPart(int cellType);

		RectTransformPanel getView();

		void activatePerks(YAPlayer pl, bool perkScoreHelper, bool perkBonusHelper, bool usePerkDiceHelper, bool reinitDice, bool isMyPlayer, int mode);

		void restoreAvatars(Dictionary<int, YAPlayer> playerHash, bool restoreTopList = true);
		
		void roll(YAPlayer pl, int[] values, int rollLeft, int playerId, bool usePerkDiceHelper, bool isMyPlayer);
		
		void rollActionEvent();
		
		void rollAction();

		void unhold(int dieIndex, bool usePerkDiceHelper, bool checkHoldedDice, bool isMyPlayer);

		void setPerksVisible(bool vis);

		bool isAutoButtonSelected();

		void setAutoButtonSelected(bool selected);

		void checkAllDiceHolded();

		void hold(int dieIndex, int boxIndex);

		void throwButtonPressed();

		void showRollArrow();

		void hideRollArrow();

		void shakeCup(int index, bool firstThrow, string color);

		void hideCup(int index, string color);

		void showCup(int index);

		void setThrowButtonEnabled(bool enabled);

		void setRandomDiceFinalPos(bool randomPos);

		void setRollLeft(int rollLeft);

		void setScore(int value);

		void setTotalGameTime(int gameTime);

		void synchTimers(int t);

		void startTimers();

		void stopTimers();

		void resumeTimers();

		void setJackpot(long jackpot);

		void initDies(YAPlayer pl, int[] values, bool[] hold, bool usePerkDiceHelper, bool myPlayer);

		void reservedTime(int time);

		bool diceHelperKindCheckEquals(int[] kinds1, int[] kinds2);
        void onRoundFinished();

        void updatePlayersStatus();

        void playerLeft(YAPlayer player);

        void setCubesVisible(bool value);

        void disableMoveConfirmButton();

        void add(RectTransform t);

        void remove(GameObject t);
        void TimerBecomeBlue();
        void TimerBecomeRed();
        int getPlayerPlaceInRealtime(YAPlayer getMe);
        float getCurrentTime();
        void ForceCheckAllDiceHold(int diceIndex);
        bool resultScreenIsVisible();
    }
}
