/*
 * Portrait phone content pane for the bingo client. It owns the home screen, the top bar and the
 * waiting screen slot. It reacts to screen changes by switching the header, chat placement and
 * lobby music. Facebook gifts, the landing screen and game chat are turned off through empty
 * overrides.
 */
using UnityEngine;
using UnityEngine.UI;

using com.selmeren.client;
using com.selmeren.client.content;
using com.selmeren.bingotournament.client.data;
using com.selmeren.bingotournament.client.content.screens.lobby;
using com.selmeren.client.content.screens.main.lobby;
using com.selmeren.client.content.dialogs;
using com.selmeren.util;
using com.selmeren.client.content.chat.view;
using com.selmeren.client.content.screens.main.game;
using com.selmeren.client.engine.sound;
using com.selmeren.client.content.screens;
using com.selmeren.client.content.screens.main;
using com.selmeren.client.phone;
using com.selmeren.client.phone.view;
using DG.Tweening;

namespace com.selmeren.bingotournament.client.content
{
	sealed class BTContentPane : ContentPanePhonePortrait
    {
        /// <summary>
        /// The static constructor switches on the new content-pane hierarchy before any pane is
        /// built.
        /// </summary>
        static BTContentPane()
        {
            ContentPane.useNewContentPaneHierarchy = true;
        }

        public BTContentPane() : base(true, true)
        {
            // The home screen is created and registered as HOME during construction, so it exists
            // before any screen change.
            homeScreen = new BTHomeScreen();
            setScreen(homeScreen.getView(), LobbyScreenType.HOME);
        }

		protected override ContentPaneView CreateView()
		{
			return BTContentPaneView.Create();
		}

        protected override TopBar CreateHeader()
        {
            return new BTTopBar(this);
        }

        protected override void createGameTable()
        {
            base.createGameTable();
        }

		/// <summary>
		/// The game check comes first, so if both screens count as visible the game case wins. In a
		/// game the header is hidden and the lobby music group stops. In the lobby the shared chat
		/// view moves into the home screen without its own header, the top bar comes back, and
		/// lobby music starts again.
		/// </summary>
		public override void screenChanged(ScreenType2 type)
		{
			base.screenChanged(type);

            if (isScreenVisible(MainScreenType.GAME))
            {
                header.Hide();
                SoundHelperWrapper.stopGroup("music/lobby");
            }
            else if (isScreenVisible(MainScreenType.LOBBY))
            {
                ((BTHomeScreen)homeScreen).AddChat(chat.GetView<ChatViewBase>());
                chat.SetHeaderVisible(false);
                header.Show(false);
                // Channel name and clip key identify the lobby loop; stopGroup above stops it by
                // the same channel name.
                SoundHelperWrapper.play("music/lobby", BTKeySet.SFX_MUS_LOBBY, 1d, 999, int.MaxValue);
            }
        }

        /// <summary>
        /// Needs the client's wfps to be assigned already, as BTClient.initGame does before calling
        /// this.
        /// </summary>
        public void setWFPScreen()
        {
            setScreen(Env.GetClient().wfps.getView(), GameScreenType.WAITING_FOR_PLAYERS);
        }

        public override void EnableFacebookGifts(bool value)
        {
        }


        public override bool IsLandingScreenVisible()
        {
            return false;
        }

        public override void showGameChat(bool isPlayer, int gsid = -1)
        {
        }
    }
}
