/*
 * Declares the score card part of the game screen. Init takes the engine, the players array and
 * the local player's index. The other calls fill labels, set the current player and pot, show or
 * hide the cursor and card, set up perk helpers, and react to a filled card, a departing player or
 * a finished animation.
 */
using UnityEngine;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using UnityEngine.UI;
using com.selmeren.client.content.notify.view;
using com.selmeren.client.content.notify;
using games.renranex.client.parts;
using games.renranex.client.hybrid;
using games.renranex.client.engine;
using games.renranex.common.cmd;
using com.selmeren.client.data.player;

namespace games.renranex.client.parts {
    public interface IYACardPartV2 {

        void Init(YAEngine engine, YAPlayer[] players, int playerIndex);
        void fillLabels();
        void updateStatus();
        void disableMoveConfirmButton();
        void update();
        void setCurrentPlayer(YAPlayer currentPlayer);
        void setPot(string potStr);
        void showCursor();
        void hideCursor();
        void initPerks(bool perkScoreHelper, bool perkBonusHelper);
        void updatePerkScoreHelper();

        /// <summary>
        /// getCellX and getCellY turn a cell index into integer coordinates.
        /// </summary>
        int getCellY(int index);
        int getCellX(int index);
        void afterCardFill(YAPlayer player);

        void playerLeft(YAPlayer player);
        void endOfAnimation();
        void show();
        void hide();

        RectTransformPanel getTransform();
    }

}
