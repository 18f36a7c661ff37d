/*
 * Turns server messages and state changes into screen changes for the bingo game. installDefaults
 * maps each platform state id to a handler. setState switches screens and then records the new
 * state and its handler. The tournament and round methods (StartTournament, StartGame,
 * RestartGame, GameFinished) pass message data to the TournamentManager, the waiting screen, the
 * home screen and the game screen. Opponent-move and watching callbacks are deliberately empty.
 */
using System;
using System.Linq;
using com.selmeren.bingotournament.client.content.screens.game;
using com.selmeren.bingotournament.client.content.screens.lobby;
using com.selmeren.bingotournament.client.data;
using com.selmeren.bingotournament.client.nio;
using com.selmeren.bingotournament.client.nio.cmd;
using com.selmeren.bingotournament.client.state;
using com.selmeren.client;
using com.selmeren.client.content.dialogs;
using com.selmeren.client.content.screens.main;
using com.selmeren.client.content.screens.main.game;
using com.selmeren.client.content.screens.main.lobby;
using com.selmeren.client.data;
using com.selmeren.client.data.game;
using com.selmeren.client.state;
using com.selmeren.nio;
using com.selmeren.util;
using com.selmeren.util.support;
using DG.Tweening;
using UnityEngine;

namespace com.selmeren.bingotournament.client
{
    public class BTListener : ClientListener
    {
        private readonly BTClient parent;
        /// <summary>
        /// Copied from the client in initData; it holds whatever BTClient.game references at that
        /// moment.
        /// </summary>
        public BTGameScreen game;

        public BTListener(BTClient parent) : base(parent, BTClient.PLAYER_MAX_COUNT)
        {
            this.parent = parent;
            // Registers the bingo command constants in addition to the platform's protocol.
            addToProtocol(BTProtocol.BTConsts);
        }


        protected override void installDefaults()
        {
            base.installDefaults();

            // The entrance, round-start and round-end handlers share one BTStateGameCommon, which
            // wraps a single BTStateCommon, so any state they keep is shared across those three
            // states.
            var stateCommon = new BTStateCommon();
            var stateGameCommon = new BTStateGameCommon(stateCommon);

            stateMap.Put(State.FREE, new BTStateFree());
            stateMap.Put(State.GAME_QUEUE, new BTStateGameQueue());
            stateMap.Put(State.GAME_ENTRANCE, new BTStateGameEntrance(stateGameCommon));
            stateMap.Put(State.GAME_ROUND_START, new BasicStateGameRoundStart(stateGameCommon));
            stateMap.Put(State.GAME_ROUND_END, new BTStateGameRoundEnd(stateGameCommon));
            stateMap.Put(State.GAME_YOU_MOVE, new BTStateGameYouMove());
        }

        protected override void initData()
        {
            base.initData();
            game = parent.game;
        }

        /// <summary>
        /// Game buttons are cleared before every transition. The comparisons in the switch run
        /// before this.stateId is overwritten, so they test the previous state.
        /// </summary>
        public override void setState(int stateId)
        {

            setButtons(BasicStateGameCommon.BUTT_NONE);

            switch (stateId)
            {
                case State.FREE:
                    // Entering FREE only resets the game and returns to the lobby when coming from
                    // MAIN; entering FREE from other states leaves the screens unchanged.
                    if (this.stateId == State.MAIN)
                    {
                        game.Reset();
                        contentPane.showScreen(MainScreenType.LOBBY);
                    }
                    break;
                case State.GAME_QUEUE:
                    // Joining the queue puts the waiting screen in mode false, reinitialises it
                    // and shows it.
                    Env.GetClient().wfps.setMode(false);
                    ((BTWFPScreen)Env.GetClient().wfps).Init();
                    Env.GetClient().contentPane.showScreen(GameScreenType.WAITING_FOR_PLAYERS);
                    break;
                case State.GAME_ENTRANCE:
                    break;
                case State.GAME_ROUND_START:
                    break;
                case State.GAME_YOU_MOVE:
                    break;
            }

            this.stateId = stateId;
            // Looks up the handler for the new id; every state passed in needs an entry from
            // installDefaults.
            this.state = stateMap[this.stateId];
        }

        public override void gameStarted(String gameType)
        {
        }

        /// <summary>
        /// The server's "your move" signal starts the turn timer together with the first ball.
        /// </summary>
        public override void youMakeMove(Msg m)
        {
            game.StartTimerWithFirstBall();
        }

        /// <summary>
        /// A stage is one round, dealt by its round data (StartGame); a platform new round only
        /// clears the last round from the screen.
        /// </summary>
        public override void newRound(Msg m)
        {
            game.Reset();
        }

        /// <summary>
        /// Both players play their cards at once, so there is no opponent's turn to show.
        /// </summary>
        public override void oppMakeMove(Msg m)
        {
        }

        /// <summary>
        /// The opponent's marks come with each ball (STBingoMove), not as moves of their own.
        /// </summary>
        public override void oppMove(Msg m)
        {
        }

        /// <summary>
        /// The bingo game offers no watching of other games, so neither takes any action.
        /// </summary>
        public override void snoopMove(Msg m)
        {
        }

        public override void snoopOk(Msg m)
        {
        }

        /// <summary>
        /// The flag is stored before the dialog opens, so the dialog appears at most once, even if
        /// it is closed without an answer.
        /// </summary>
        private static void ShowFeedbackDialogIfNeeded()
        {
            if (Env.Exists(BTKeySet.USER_CFG_DONT_SHOW_FEEDBACK))
            {
                return;
            }

            Env.Put(BTKeySet.USER_CFG_DONT_SHOW_FEEDBACK, true);

            FeedbackDialog dialog = new FeedbackDialog();
            dialog.Show();
        }

        /// <summary>
        /// Removes the game from the global games list and returns it as a BasicGame.
        /// </summary>
        public override BasicGame removeGame(int gameId)
        {
            BasicGame game = (BasicGame)Env.GetGamesList().remove(gameId);
            return game;
        }

        public void StartTournament(SStartTournament m)
        {
            TournamentManager.Instance.AddTornament(m.tournament);
        }

        public void StartTournamentFailed(int reason)
        {
            // The home screen is shown first, so it is visible when it receives the failure
            // reason.
            contentPane.showScreen(LobbyScreenType.HOME);
            ((BTHomeScreen)parent.contentPane.homeScreen).StartTournamentFailed(reason);
        }

        public void StartGame(SRoundData m)
        {
            // The opponent is the first player whose name differs from the local player's. Linq's
            // First throws if no such player is listed.
            SRoundData.PlayerInfo opponent = m.players.First(p => p.name != Env.GetMe().getName());
            if (opponent.uid < 1)
            {
                // Players with uid below 1 get a random experience value from 50 to 1499, since
                // Random.Range on ints excludes its upper bound.
                opponent.exp = UnityEngine.Random.Range(50, 1500);
            }
            ((BTWFPScreen)parent.wfps).SetOpponent(opponent.name, opponent.exp);

            // The round start is delayed by the animation length, so that same length is taken off
            // the countdown handed to StartRound.
            m.timeUntilRoundStart -= BTLFPScreen.ANIMATION_LENGTH;

            TweenMax.delayedCall(BTLFPScreen.ANIMATION_LENGTH, () =>
            {
                contentPane.showGamePanel();
                game.StartRound(m);
            });
        }

        /// <summary>
        /// Unlike StartGame, a restart shows the game panel and restores the round right away, with
        /// no opponent animation.
        /// </summary>
        public void RestartGame(SRoundData m)
        {
            contentPane.showGamePanel();
            game.RestartRound(m);
        }


        public void GameFinished(SStageFinished m)
        {
            // The result goes to the game screen first; the one-time feedback prompt follows.
            game.GameFinished(m);
            ShowFeedbackDialogIfNeeded();
        }

    }
}
