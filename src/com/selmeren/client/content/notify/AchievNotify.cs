/*
 * Achievement notification for the local player (player null) or for another player, with the
 * checks its view uses to decide whether to offer a buy button.
 */
using com.selmeren.client.content.notify.view;
using com.selmeren.client.data;
using com.selmeren.client.data.achiev;
using com.selmeren.client.data.player;
using com.selmeren.client.gui.ugui;
using com.selmeren.util.support;

namespace com.selmeren.client.content.notify {
  public class AchievNotify : Notify {
    private readonly BasicPlayer player;
    private readonly int aid;

    public AchievNotify(BasicPlayer player, int aid)
      : base() {
      this.player = player;
      this.aid = aid;

      view = CreateView();
      SetupTimer();
    }

    public void buyAction() {
      Env.GetClient().contentPane.marketPlaceScreen.buyItem(aid);
    }

    protected view.INotifyView CreateView() {
      return AchievNotifyViewPhone.Create(this, player, aid);
    }

    /// <summary>
    /// After the base click sound and hide, opens the player's achievement list when a player is
    /// set, then opens the achievement itself.
    /// </summary>
    public override void OnMouseClicked() {
      base.OnMouseClicked();
      if (player != null) {
        Env.GetClient().contentPane.showAchievs(player);
      }
      Env.GetClient().contentPane.showAchiev(aid);
    }

    public bool CheckIsAchievNull(Achievement achiev) {
      // True when the achievement exists and the local player has no value recorded for it.
      return achiev != null && !Env.GetMe().hasAchievemet(achiev).HasValue;
    }

    public bool CheckAchiev(Achievement achiev) {
      // Start and end are stored in seconds and scaled by 1000L to compare with the millisecond
      // clock; a value of 0 removes that bound.
      return achiev.marketCategory >= 0 
        && achiev.stock != 0 
        && (achiev.startTime == 0 || achiev.startTime * 1000L < JavaSystem.currentTimeMillis())
        && (achiev.endTime == 0 || achiev.endTime * 1000L > JavaSystem.currentTimeMillis());
    }
  }
}
