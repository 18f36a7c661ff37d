/*
 * Bingo-specific client. It supplies the listener, message factory and default values that the
 * base Client asks for. Its initGame coroutine builds the screens: the content pane first, then
 * the waiting-for-players screen, then the game screen. Logout also clears the tournament state.
 */
using com.selmeren.nio;
using System.Collections;
using UnityEngine;
using com.selmeren.client.content.screens;
using com.selmeren.client.content.screens.main;
using com.selmeren.bingotournament.client.content;
using com.selmeren.client;
using com.selmeren.bingotournament.client.content.screens.lobby;
using com.selmeren.client.content.screens.main.lobby;
using com.selmeren.util.support;
using DG.Tweening;
using com.selmeren.bingotournament.client.content.screens.game;
using com.selmeren.client.content.screens.main.game;
using com.selmeren.client.content.dialogs;
using com.selmeren.bingotournament.client.nio;
using com.selmeren.bingotournament.client.nio.cmd;
using com.selmeren.bingotournament.client.data;

namespace com.selmeren.bingotournament.client
{
    public sealed class BTClient : Client
    {

        public const int PLAYER_MAX_COUNT = 2;

        /// <summary>
        /// Created in initGame and read by BTListener.initData, so it is null until initGame has
        /// passed the point where it is created.
        /// </summary>
        public BTGameScreen game;

        public BTClient(string contentFolder, MonoBehaviour parentBehaviour, LayoutType layoutType, bool isPortrait = false) : base(contentFolder, parentBehaviour, layoutType, isPortrait)
        {
        }

        /// <summary>
        /// Fixes the content folder to "bingotournament" and the layout to portrait phone.
        /// </summary>
        public BTClient(BTBehaviour parentBehaviour) : base("bingotournament", parentBehaviour, LayoutType.PHONE, true)
        {
            game_id = 42;

        }

        protected override ClientListener initListener()
        {
            return new BTListener(this);
        }

        public override MsgFactory getMsgFactory()
        {
            return new BTPlayerMsgFactory();
        }

        protected override void loadConst()
        {
            BTDefaultValues.setDefaultValues(this, Env.GetDefaults());
        }

        /// <summary>
        /// Yields one frame after creating the content pane, before building the other screens.
        /// </summary>
        protected override IEnumerator initGame()
        {

            contentPane = new BTContentPane();

            yield return null;

            // wfps must be assigned before setWFPScreen, because that method reads it back through
            // Env.GetClient().wfps to register it as the waiting screen.
            wfps = new BTWFPScreen();
            ((BTContentPane)contentPane).setWFPScreen();

            game = new BTGameScreen(this);
            contentPane.setScreen(game.View, GameScreenType.GAME);
        }

        override public void Logout()
        {
            // The base logout runs first, and then the tournament singleton is cleared so no
            // tournament data carries over to the next login.
            base.Logout();
            TournamentManager.Instance.Reset();
        }

    }
}
