/*
 * Declares a dice game board: init supplies the mode, round id, an int-keyed player map, a
 * tutorial flag, the game and the local player. The other calls set the current player, lay out,
 * roll or hold dice, drive cups, toggle perks and tutorial arrows, and refresh the card and player
 * statuses.
 */
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using games.renranex.common.cmd;
using System.Collections.Generic;
using UnityEngine;

namespace games.renranex.client.hybrid {
    public interface IBaseGamePanel {
        RectTransformPanel getView();

        void activatePerks(YAPlayer pl, bool perkScoreHelper, bool perkBonusHelper, bool usePerkDiceHelper, bool reinitDice, bool isMyPlayer, int mode);

        void init(bool snoop, int mode, long roundId, Dictionary<int, YAPlayer> playerHash, bool isTutorial, YAGame game, YAPlayer myPlayer);

        /// <summary>
        /// delay is optional and defaults to 0 when callers leave it out.
        /// </summary>
        void setCurrentPlayer(YAPlayer currentPlayer, int delay = 0);
        void hideCursor();

		void hideCup(int index, string color);

		void showCup(int index);

        /// <summary>
        /// Cups are chosen by index; shakeCup and hideCup also take a color string.
        /// </summary>
        void shakeCup(int index, bool firstThrow, string color);

        void checkAllDiceHolded();

        void setRandomDiceFinalPos(bool randomPos);

        void setRollLeft(int rollLeft);

        void roll(YAPlayer pl, int[] values, int rollLeft, int playerId, bool usePerkDiceHelper, bool isMyPlayer);

        void initDies(YAPlayer pl, int[] values, bool[] hold, bool usePerkDiceHelper, bool myPlayer);

        int getDieValue(int index);

        int getHoldedValueCount(int value);

        bool diceHelperKindCheckEquals(int[] kinds1, int[] kinds2);

        void setThrowButtonEnabled(bool enabled);

		void enableTutorialArrow(int waitingForCell, int myPlayerIndex);

		void showTutorialArrow(int x, int y);

        void showDiceHelperPart(int cellType);

        void updatePlayersStatus();

        void updateCard();

		void resetDice();

		void rollAction();

		void showRoayldiceAnimation(YAPlayer player);

		void showCursor();
    }
}
