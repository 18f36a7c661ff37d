/*
 * Builds the portrait phone content pane, which lays out home, chat and room pages in a swipe menu
 * and moves the chat between that menu and the in-game view as screens change. The constructor
 * wires the home screen, the chat events and the stat tooltip. screenChanged then toggles the
 * header and the chat placement. Table, reload and game-number calls reach the home screen only
 * when it exists. Game chat and the item shop go to hybrid or game-specific versions, falling back
 * to the base pane.
 */
using com.selmeren.client;
using com.selmeren.client.content;
using com.selmeren.client.content.chat.view;
using com.selmeren.client.content.dialogs.energy.inventory.data;
using com.selmeren.client.content.dialogs.gameitem;
using com.selmeren.client.content.screens;
using com.selmeren.client.content.screens.main;
using com.selmeren.client.content.screens.main.game;
using com.selmeren.client.content.screens.main.lobby;
using com.selmeren.client.data;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.engine.sound;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.phone;
using com.selmeren.util;
using games.renranex.client.content.dialogs.gameitem;
using games.renranex.client.panels;
using System;
using UnityEngine;

namespace games.renranex.client.hybrid
{
    /// <summary>
    /// Portrait content pane with a home, chat and room swipe layout. Passing false skips the home
    /// screen; every homeScreen cast is guarded by that flag.
    /// </summary>
    public class YAContentPaneHybrid : ContentPanePhonePortrait
    {
        /// <summary>
        /// Advanced once per frame from Update.
        /// </summary>
        private TouchEffect touchEffect;
        private readonly bool homeScreenEnable;

        public YAContentPaneHybrid(bool homeScreenEnable = true) : base(true, true)
        {
            this.homeScreenEnable = homeScreenEnable;

            // The stat keys and ids are paired by position, so both arrays must keep the same
            // length and order.
            userTooltip.setStatKeys(new string[]
            {
                DefaultKeySet.LB_STAT_PLAYED_ROUNDS,
                DefaultKeySet.LB_STAT_WON_ROUNDS,
                "LB_STAT_RENRANEX_RENRANEX"
            }, new int[]
            {
                2,
                6,
                33501
            });

            if (homeScreenEnable)
            {
                // The room screen becomes a swipe page of the home screen, which is why setScreen
                // drops the ROOM type.
                homeScreen = new YAHomeScreenHybrid();
                ((YAHomeScreenHybrid)homeScreen).SetRoomScreen(roomScreen);
                setScreen(homeScreen.getView(), LobbyScreenType.HOME);
                // When the chat pops up, the game panel screen is hidden softly; the
                // ChatVisibilityChanged handler below shows it again once the chat is hidden.
                chat.OnPrivateMessage += ((YAHomeScreenHybrid)homeScreen).OnPrivateUnreadMessage;
                chat.OnChatPopUp += () =>
                {
                    Env.GetClient().contentPane.setGamePanelScreenSoftVisible(false);
                };
            }

            MainMenu.Instance.LeaveRoomButtonActive(false);

            touchEffect = new TouchEffect();

            ChatVisibilityChanged += delegate (bool visible)
            {
                if (!visible)
                {
                    Env.GetClient().contentPane.setGamePanelScreenSoftVisible(true);
                }
            };
        }

        static YAContentPaneHybrid()
        {
            // A static constructor runs before the first instance is built, so this flag is
            // already set when the base constructor runs.
            ContentPane.useNewContentPaneHierarchy = true;
        }

        protected override ContentPaneView CreateView()
        {
            return YAContentPaneHybridView.Create();
        }

        protected override TopBar CreateHeader()
        {
            return new YATopBar(this);
        }

        public override void initTables()
        {
            base.initTables();
            if (homeScreenEnable)
                ((YAHomeScreenHybrid)homeScreen).InitTables();
        }

        public override void deinitTables()
        {
            base.deinitTables();
            if (homeScreenEnable)
                ((YAHomeScreenHybrid)homeScreen).DeinitiTables();
        }

        public override bool IsLandingScreenVisible()
        {
            return false;
        }

        protected override AbstractLandingScreen CreateRoomList()
        {
            return new YARoomlistDialogPortrait();
        }

        protected override void createGameTable()
        {
            roomScreen = YARoomScreen.Create();
        }

        public override void EnableFacebookGifts(bool value)
        {

        }

        public override void setScreen(IView c, ScreenType2 type)
        {
            // Room screens are shown as a swipe page rather than as a pane screen, so requests for
            // that type are ignored.
            if (type == LobbyScreenType.ROOM)
                return;

            base.setScreen(c, type);
        }

        public override void screenChanged(ScreenType2 type)
        {
            base.screenChanged(type);

            // In game, the header hides and the chat moves into the game view; in the lobby, the
            // header shows and the chat returns to the home swipe menu.
            if (isScreenVisible(MainScreenType.GAME))
            {
                header.Hide();
                SetChatIngameMode(true);
            }
            else if (isScreenVisible(MainScreenType.LOBBY))
            {
                header.Show(false);
                SetChatIngameMode(false);

                // The rate prompt is offered only when the change is to the lobby itself and the
                // home page is showing.
                if (type == MainScreenType.LOBBY && isScreenVisible(LobbyScreenType.HOME))
                    YAHomeScreen.RateOurApplication();
            }
        }

        public override void postLoadingActions(bool reconnecting)
        {
            base.postLoadingActions(reconnecting);
            UpdateRoomName();
        }

        public override void postReloadingActions()
        {
            base.postReloadingActions();
            UpdateRoomName();
            // After a reload, the shop is destroyed and rebuilt; Destroy's return value is stored
            // before the new shop replaces it.
            gameItemShopScreen = gameItemShopScreen.Destroy();
            gameItemShopScreen = CreateGameItemShop();
        }

        private void UpdateRoomName()
        {
            if (homeScreenEnable)
                ((YAHomeScreenHybrid)homeScreen).UpdateRoom();
        }

        public override void showGameChat(bool isPlayer, int gsid = -1)
        {
            var game = Env.GetMyGame<YAGame>();
            // Hybrid games use the separate hybrid chat; with no game, or a non-hybrid one, the
            // base chat handles it.
            if (game != null && game.IsHybrid())
                hybridChat.showGameRoom(isPlayer, gsid);
            else
                base.showGameChat(isPlayer, gsid);
        }

        public override void hideGameChat()
        {
            var game = Env.GetMyGame<YAGame>();
            if (game != null && game.IsHybrid())
                hybridChat.hideGameRoom();
            else
                base.hideGameChat();
        }

        protected void SetChatIngameMode(bool ingame)
        {
            // The view's own SetChat does nothing, so ForceSetChat is the one way to place the
            // chat in the game view. Outside the game, the chat goes to the home swipe menu, or
            // stays where it was when there is no home screen.
            if (ingame)
            {
                GetView<YAContentPaneHybridView>().ForceSetChat(chat.GetView<ChatViewBase>());
            }
            else if (homeScreenEnable)
            {
                ((YAHomeScreenHybrid)homeScreen).AddChat(chat.GetView<ChatViewBase>());
            }
            // The chat header is visible only in game mode.
            chat.SetHeaderVisible(ingame);
        }

        public override void Update(float dt)
        {
            // Only the touch effect is advanced each frame.
            touchEffect.Update(dt);
        }

        protected override GameItemShop CreateGameItemShop()
        {
            return new YAGameItemShop();
        }
        public override GameItemShop showGameItemShop(GameItem.Type type = GameItem.Type.NULL)
        {
            // Cups and dice open a shop filtered by sprite prefix under their title key; every
            // other type uses the base shop.
            switch (type)
            {
                case GameItem.Type.renranexCup:
                    return showGameItemShop(Env.GetString("LB_CUPS"), type, "cup_", 6);

                case GameItem.Type.royaldiceDice:
                    return showGameItemShop(Env.GetString("LB_DICE"), type, "dice_", 6);

                default:
                    return base.showGameItemShop(type);
            }
        }

        public override void ShowChatPanel()
        {
            if (homeScreenEnable)
                homeScreen.ShowChat();
        }

        public virtual void SetRealGameNumber(int number)
        {
            // The home view's override shows this number as the badge on the lobby tab.
            if (homeScreenEnable)
                ((YAHomeScreenView)homeScreen.getView()).SetRealGameNumber(number);
        }
    }
}
