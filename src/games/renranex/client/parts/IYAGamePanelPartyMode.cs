/*
 * Extends IYAGamePanel with party-mode calls: a second Init that takes the party engine and a
 * PDClient, and handlers for server messages such as balances, top list, sync, score, round
 * settings and results. It also covers the flow of normal, super, bought and tutorial rounds, card
 * locking and switching to a normal room.
 */
using games.renranex.client.engine;

using UnityEngine;

using com.selmeren.client.nio.cmd.support;
using com.selmeren.client.nio.elritec;
using com.selmeren.client.nio.cmd;
using games.renranex.common.cmd;
using games.renranex.client.panels;
using games.renranex.client.panels.partymode;
using com.selmeren.client.nio;
using games.renranex.client.hybrid;

namespace games.renranex.client.parts {
    public interface IYAGamePanelPartyMode : IYAGamePanel {
        /// <summary>
        /// Overloads the inherited Init(YAEngine) with a party engine and a PDClient.
        /// </summary>
        void Init(YAEnginePartyMode engine,PDClient client);

        void initCardPartyMode(YAPlayer myPlayer);
        /// <summary>
        /// Members that take messages receive the whole message object rather than its separate
        /// fields.
        /// </summary>
        void updateBalances(SYAUpdateBalancesMsg syaUpdateBalancesMsg);
        void reset();
        void setTop13(SYATop13Msg syaTop13Msg);
        void updatePlayerBalance();
        void startRound();
        void startTutorialRound();

        /// <summary>
        /// lockCards pairs with unlockCards below.
        /// </summary>
        void lockCards();
        void synch(SYASynchMsg syaSynchMsg);
        void unlockCards();
        void setGsid(long num);
        void setScoreMsg(SYAScoreMsg syaScoreMsg);
        void postReloginActions();

        void personalRoundResult(SPersonalRoundResultMsg m);

        YANoSpinsLeftScreen getNoSpinsLeftScreen();

    bool isBoughtRound();

        void setWinst(long value);

        void roundResult(SYARoundResult m);

        void setYourPlace(int place);
        
        void setRoundSettings(SYARoundSettingsMsg m);

        void setSuperRoundWaitingTime(int time);
        void waitForSuperRound();

        void printChatMsg(string str);

        void buyRoundStarted();

        void waitingForPlayers();

        void buyRoundWaiting(int value);

        void startBuyRound(int value);

        void finishTutorial();

        void buyCardsButton();

        void showNoSpinsLeftScreen();

        void switchToNormalRoom();
    }
}
