/*
 * Sets up the game's tablet content pane by swapping in game-specific screens: home, game results,
 * room list, item shop and room screen. A static constructor sets the hierarchy flag before any
 * instance is built. Returning to the visible home screen inside the lobby triggers the rate-app
 * prompt. Cup and dice item types open the shop with their own title and item prefix, and other
 * types use the base shop.
 */
using System;
using com.selmeren.client.content;
using com.selmeren.client.content.dialogs.gameitem;
using com.selmeren.client.content.screens.main.game.gameresult;
using com.selmeren.client.content.screens.main.lobby;
using com.selmeren.client.content.screens.main.lobby.room;
using com.selmeren.client.content.screens;
using com.selmeren.client.list.room;
using com.selmeren.client.data;
using games.renranex.client.list.room;
using com.selmeren.client.gui.ugui;
using UnityEngine;
using com.selmeren.client;
using com.selmeren.client.gui;
using games.renranex.client.content.dialogs.gameitem;
using com.selmeren.client.data.tracking;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.content.screens.main;

namespace games.renranex.client.panels {
  public class YAContentPane : ContentPaneTablet {
    /// <summary>
    /// Runs before the first instance is created, so the flag is already set when the base
    /// constructor runs.
    /// </summary>
    static YAContentPane() {
      ContentPane.useNewContentPaneHierarchy = true;
    }

    public YAContentPane(bool enableGameChat = true) : base(enableGameChat) {
      // Stat keys and numbers are paired by position, three of each.
      userTooltip.setStatKeys(new string[] {
        DefaultKeySet.LB_STAT_PLAYED_ROUNDS,
        DefaultKeySet.LB_STAT_WON_ROUNDS,
        "LB_STAT_RENRANEX_RENRANEX"
      }, new int[] { 2, 6, 33501 });

      // The home screen is created here and registered as the HOME lobby screen, which
      // IsLandingScreenVisible later checks.
      homeScreen = new YAHomeScreen();
      setScreen(homeScreen.getView(), LobbyScreenType.HOME);
    }
    public override bool IsLandingScreenVisible() {
      return Env.GetClient().contentPane.isScreenVisible(LobbyScreenType.HOME);
    }

    protected override GameResultScreen createGameResults() {
      return new YAGameResults();
    }

    protected override AbstractLandingScreen CreateRoomList() {
      return new YARoomlistDialog();
    }

    protected override GameItemShop CreateGameItemShop() {
      return new YAGameItemShop();
    }

    protected override void createGameTable() {
      // With ENABLE_ROOM_THEME missing or false, the game's own room screen is used.
      if (Env.GetBoolean(DefaultKeySet.ENABLE_ROOM_THEME, false)) {
        roomScreen = new RoomScreenEnergy();
      } else{
        roomScreen = YARoomScreen.Create();
      }
    }

    public override void screenChanged(ScreenType2 type) {
      base.screenChanged(type);
      // The prompt runs only when the lobby is visible, the change is to HOME, and HOME is visible
      // after the base handling.
      if(isScreenVisible(MainScreenType.LOBBY) && type == LobbyScreenType.HOME && isScreenVisible(LobbyScreenType.HOME)) {
        YAHomeScreen.RateOurApplication();
      }
    }

    public override GameItemShop showGameItemShop(com.selmeren.client.content.dialogs.energy.inventory.data.GameItem.Type type = com.selmeren.client.content.dialogs.energy.inventory.data.GameItem.Type.NULL) {
      // Cups and dice open under a localized title with their prefix and 6; any other type, NULL
      // included, goes to the base shop.
      switch (type) {
        case com.selmeren.client.content.dialogs.energy.inventory.data.GameItem.Type.renranexCup:
          return showGameItemShop(Env.GetString("LB_CUPS"), type, "cup_", 6);
        case com.selmeren.client.content.dialogs.energy.inventory.data.GameItem.Type.royaldiceDice:
          return showGameItemShop(Env.GetString("LB_DICE"), type, "dice_", 6);
        default:
          return base.showGameItemShop(type);

      }
    }

  }
}
