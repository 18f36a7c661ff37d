/*
 * Quick-start dialog for three modes: 0 normal, 1 triple and 2 party. Party does not queue a game;
 * it closes the dialog and shows the landing screen, which YAContentPane sets to the room list.
 * The other modes send an enqueue with bet and player count and record tracking events. When
 * ENABLE_REAL_TIME_MODE is on and the real-time box is ticked, modes 0 and 1 are sent as ids 3 and
 * 4. The start is refused with an overlay when the listener reports no real game available.
 */
using System.Collections.Generic;
using com.selmeren.client;
using com.selmeren.client.data.tracking;
using com.selmeren.client.gui;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.data.tracking.aws;
using games.common.client.creategame;
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.data.player;
using com.selmeren.client.content.screens.main.game.creategame.view;
using com.selmeren.util;
using com.selmeren.client.components;

namespace games.renranex.client.panels {
  public class YACreateGameDialogSimple : SimpleCreateGameDialog {
    /// <summary>
    /// Created only in createOptions, for modes 0 and 1 with ENABLE_REAL_TIME_MODE on.
    /// </summary>
    protected ModeExtraOption realtimeCheckBox;


    public YACreateGameDialogSimple(int mode, int bet = -1, int players = -1): base(mode, false, bet, players) {}

    protected override string getTitle()
    {
      switch(mode) {
        case 0: return Env.GetString("LB_NORMAL_MODE");
        case 1: return Env.GetString("LB_TRIPLE_MODE");
        case 2: return Env.GetString("LB_PARTY_MODE");
        default: return string.Empty;
      }
    }

    protected override List<int> getPrices() {
      if(mode == 2) {
        return base.getPrices();
      }

      return base.getPrices();
    }

    protected override string getLabelBet()
    {
      return Env.GetString("LB_BET");
    }

    protected override bool canSelectNumOfPlayers()
    {
      // Party mode does not let the player pick a player count.
      return ! (mode == 2);
    }

    protected override int getNumOfPlayers()
    {
      // Index 0 means 2 players; any other index means 4.
      return (players.SelectedIndex == 0 ? 2 : 4);
    }

    protected override string getModeName()
    {
      var realtime = Env.GetBoolean("ENABLE_REAL_TIME_MODE", false) && IsRealtimeEnabled();

      switch(mode) {
        // With real time on, mode 0 gives "NORMAL REALTIME"; otherwise it gives "NORMAL".
        case 0: return "NORMAL" + (! realtime ? string.Empty : " REALTIME");
        case 1: return "TRIPLE" + (! realtime ? string.Empty : " REALTIME");
        case 2: return "PARTY";
        default: return string.Empty;
      }
    }

    public override void createGame()
    {
      if(mode == 2) {
        // PARTY
        peer.HideAndDispose();
        Env.GetClient().contentPane.ShowLandingScreen();
      } else {
        peer.HideAndDispose();

        // The dialog is already disposed, so when this check fails only the overlay remains and
        // nothing is queued.
        if(Env.GetBoolean("ENABLE_REAL_TIME_MODE", false) && IsRealtimeEnabled() && ! ((YAListener)Env.GetClient().listener).checkIfRealGameAvailable()) {
          var overlay = new OverlayPanel(0, Env.GetString(DefaultKeySet.LB_START_GAME_FAILED_TITLE), Env.GetString(DefaultKeySet.LB_JOIN_FAILED_REASON_17), new string[] { Env.GetString(DefaultKeySet.LB_OK) }, null, 220);
          overlay.showPanel(false);

        } else { 
        
        // With real time on, mode 0 is sent as 3 and mode 1 as 4; otherwise the mode is sent
        // unchanged. SetGameMode below always gets the unmapped mode.
        var gameModeId = mode;
        if(Env.GetBoolean("ENABLE_REAL_TIME_MODE", false) && IsRealtimeEnabled()) {
          if(mode == 0) gameModeId = 3;
          if(mode == 1) gameModeId = 4;
        }

        ((YAWFPScreen)Env.GetClient().wfps).SetGameMode(mode);

        // The bet comes from the price list at the selected index, so both lists must share the
        // same order.
        var bet = price[this.bet.SelectedIndex];


        Env.GetClient().addMsg(new CEnqueue(gameModeId, bet, getNumOfPlayers()));

        Tracker.createRound(bet, "QUICKSTART", getModeName(), isTeamGame(), getNumOfPlayers(), false);
        Tracker.quickstart("ACCEPT", getModeName());

        TrackerAWS.GameQueueEvent(Evt.START_SEARCH, bet, getModeName());
        }
      }
    }

    bool IsRealtimeEnabled()
    {
      return realtimeCheckBox.Toggle.isOn;
    }

    protected override void createOptions()
    {
      base.createOptions();

      if(mode == 0 || mode == 1) {
        if(Env.GetBoolean("ENABLE_REAL_TIME_MODE", false)) {
          realtimeCheckBox = ModeExtraOption.Create();
          realtimeCheckBox.Text.text = Env.GetString("LB_REAL_TIME");
          realtimeCheckBox.Toggle.isOn = Env.GetBoolean("REAL_TIME_ON_DEFAULT", false);
          peer.ExtraPanel.AddChildAndReset(realtimeCheckBox.RectTransform, AnchorVertical.Stretch, AnchorHorizontal.Stretch);
          peer.ExtraPanel.SetVisible(true);
        }
      }

      // A configured default of 4 selects index 1 (4 players); any other value selects index 0 (2
      // players).
      if(Env.GetInt("QUICK_LOBBY_PLAYERS_DEFAULT") == 4) {
        players.SelectedIndex = 1;
      } else {
        players.SelectedIndex = 0;
      }
    }
  }
}
