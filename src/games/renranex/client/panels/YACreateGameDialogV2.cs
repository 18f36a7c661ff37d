/*
 * Full create-game screen with two mode tabs, normal and triple. Each tab has one bet option taken
 * from POINT_RATE_SERIES and one extra real-time toggle. actionPerformed refuses to start when
 * real time is selected but no real game is available. apply sends the create message only when
 * the balance covers the bet, then records tracking events. reset and createOptionPanel show the
 * extra panel only when ENABLE_REAL_TIME_MODE is on.
 */
using System.Collections.Generic;
using com.selmeren.client;
using com.selmeren.client.content.screens.main.game.creategame;
using com.selmeren.client.data;
using com.selmeren.client.data.tracking;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio;
using com.selmeren.util;

namespace games.renranex.client.panels {
  public class YACreateGameDialogV2 : CreateGameScreen {
    public YACreateGameDialogV2() {
    }

    protected override CreateGameScreenTabOptions createGameOptions() {
      return new YACreateGameOptions(this);
    }

    protected override void actionPerformed() {
      int selectedMode = gameOptions.getSelectedMode();
      // The flag is checked first, so the listener is asked only when real time is enabled and
      // selected for the current mode.
      if (Env.GetBoolean("ENABLE_REAL_TIME_MODE", false) && gameOptions.isExtraOptionSelected(selectedMode, 0) &&
          !((YAListener)Env.GetClient().listener).checkIfRealGameAvailable()) {
        var overlay = new OverlayPanel(0, Env.GetString(DefaultKeySet.LB_START_GAME_FAILED_TITLE), Env.GetString(DefaultKeySet.LB_JOIN_FAILED_REASON_17), new string[] { Env.GetString(DefaultKeySet.LB_OK) }, null, 220);
        overlay.showPanel(false);

      } else {
        base.actionPerformed();
      }
    }
  }

  public class YACreateGameOptions : CreateGameScreenTabOptions {
    private List<int> price;

    // ========== METHODS ==========

    public YACreateGameOptions(CreateGameScreen dialog) : base(dialog) {
    }

    protected override void init() {
      // All option lists are indexed by mode, with 0 for normal and 1 for triple, and each holds
      // exactly two entries.
      this.modeButtonNameKey = new List<string>();
      this.modeButtonNameKey.Add("LB_NORMAL_MODE");
      this.modeButtonNameKey.Add("LB_TRIPLE_MODE");

      this.modeButtonIcon = new List<string>();
      this.modeButtonIcon.Add("button_royaldice_normal");
      this.modeButtonIcon.Add("button_royaldice_triple");

      var serie_array = Env.GetString(DefaultKeySet.POINT_RATE_SERIES);
      // Labels and icons are built in the same order as price, so a selected option index maps
      // straight into price.
      this.price = UIUtils.getSeriesOfInt(serie_array);
      var allPriceIcon = new List<string>();
      var allPrices = new List<string>();
      foreach (var pri in this.price) {
        allPrices.Add(UIUtils.moneyToString(pri, true));
        allPriceIcon.Add("icon_coins_small");
        
      }

      // Both modes offer the same bet list and the same single extra option.
      this.modeOptionValues = new List<List<List<string>>>() {
          new List<List<string>>() { allPrices },
          new List<List<string>>() { allPrices },
      };
      this.modeOptionValueIcon = new List<List<List<string>>>() {
          new List<List<string>>() { allPriceIcon },
          new List<List<string>>() { allPriceIcon },
      };
      this.modeExtraOptionName = new List<List<string>>() {
          new List<string>() { Env.GetString("LB_REAL_TIME") },
          new List<string>() { Env.GetString("LB_REAL_TIME") },
      };
    }

    public override bool apply() {
      int selectedMode = getSelectedMode();
      // Selecting the third bet (option 2) takes price[2].
      int bet = this.price[getSelectedOption(selectedMode, 0)];
      // A balance of 100 allows a bet of 100. A bet of 150 returns false and sends nothing.
      if (Env.GetMe().getBalance() - bet >= 0L) {
        // Data is added in a fixed order: mode, bet, 1, VIP options, join options, false and a
        // real-time flag. The flag is sent as 0 when the feature is off, so the message always
        // carries seven fields.
        Message message = new Message(382);
        message.addData(selectedMode);
        message.addData(bet);
        message.addData(1);
        message.addData(this.dialog.getVipOptions());
        message.addData(this.dialog.getJoinOptions());
        message.addData(false);

        if (Env.GetBoolean("ENABLE_REAL_TIME_MODE", false)) {
          message.addData(isExtraOptionSelected(selectedMode, 0) ? 1 : 0);
        }
        else {
          message.addData(0);
        }


        Env.GetClient().addMsg(message);
        
        // Any mode other than 0 is reported as TRIPLE. Real time adds the suffix, e.g. "TRIPLE
        // REALTIME".
        string numberGameMode = selectedMode == 0 ? "NORMAL" : "TRIPLE";
        if(Env.GetBoolean("ENABLE_REAL_TIME_MODE", false) && isExtraOptionSelected(selectedMode, 0)) {
          numberGameMode = numberGameMode + " REALTIME";
        }
        // The round source is FRIEND_CHALLENGE while the listener's challenge dialog flag is set,
        // and LOBBY_CREATE otherwise.
        Tracker.createRound(bet, !Env.GetClient().listener.initChallengeDialog ? "LOBBY_CREATE" : "FRIEND_CHALLENGE", numberGameMode, false, -1, false);
        Tracker.lobby("NEW_GAME", "NEW_GAME");
        TrackerAWS.LobbyEventGame(Evt.CREATE_GAME_START, bet, numberGameMode);
        return true;
      }
      return false;
    }

    public override void reset() {
      base.reset();

      for(var i = 0; i < modeExtraOptionPanels.Count; i++)
      {
      // Each mode's extra panel is visible only while ENABLE_REAL_TIME_MODE is on.
      modeExtraOptionPanels[i].RebuyPanel.SetVisible(Env.GetBoolean("ENABLE_REAL_TIME_MODE", false));
      }
    }

    public override void createOptionPanel(int index)
    {
      base.createOptionPanel(index);

      // Applies the same visibility rule to the panel just built, so it matches what reset gives.
      modeExtraOptionPanels[index].RebuyPanel.SetVisible(Env.GetBoolean("ENABLE_REAL_TIME_MODE", false));

      if(modeExtraOption != null && modeExtraOption.Count > index-1) {
        modeExtraOption[index][0].Toggle.interactable = true;
      }

      // Real time is preselected only when both REAL_TIME_ON_DEFAULT and ENABLE_REAL_TIME_MODE are
      // on.
      if(Env.GetBoolean("REAL_TIME_ON_DEFAULT", false) && Env.GetBoolean("ENABLE_REAL_TIME_MODE", false)) {
        modeExtraOption[index][0].Toggle.isOn = true;
      }
    }
  }
}
