/*
 * Builds the achievement notification from the shared player view, starting without buttons. With
 * a player, it shows the achievement's name and large image and adds a buy button when both
 * presenter checks pass. Without a player, it uses the local player's avatar and shows the
 * achievement's name and description.
 */
using UnityEngine;
using UnityEngine.UI;

using com.selmeren.client.data;
using com.selmeren.client.data.achiev;
using com.selmeren.client.data.player;
using com.selmeren.client.gui;

namespace com.selmeren.client.content.notify.view {

  public class AchievNotifyViewPhone : NotifyBasicPlayerViewPhone {

    public static INotifyView Create(AchievNotify presenter, BasicPlayer player, int aid) {
      BasicPlayer pl = player ?? Env.GetMe();
      NotifyBasicPlayerViewPhone view = NotifyBasicPlayerViewPhone.CreateView(presenter, pl);
      view.SwitchViewState(viewState.withoutButtons);
      if (player != null) {
        view.Action.text = Env.GetString(DefaultKeySet.LB_SHARE_PURCHASE_NOTIFY).Replace("<name>", string.Empty);
        view.Message.text = Env.GetAchievements().getAchievName(aid);
        Achievement achiev = Env.GetAchievements().getAchiev(aid);
        view.AvatarImage.texture = Env.GetAchievements().getAchievImage(aid, DefaultKeySet.AchievSize.LARGE_SIZE, false);
        // Resets uvRect to the full texture, so the achievement image is not shown through any
        // earlier sub-rect.
        view.AvatarImage.uvRect = new Rect(0, 0, 1, 1);
        if (presenter.CheckIsAchievNull(achiev) && presenter.CheckAchiev(achiev)) {
          view.SwitchViewState(viewState.oneGreenButton);
          view.GreenButtonText.text = Env.GetString(DefaultKeySet.LB_ACHIEVEMENT_MARKET_BUY_BADGE);
          view.GreenButton.onClick.AddListener(() => presenter.buyAction());
        }
      } else {
        view.Action.text = Env.GetAchievements().getAchievName(aid);
        view.Message.text = Env.GetAchievements().getAchievDesc(aid);
      }

      return view;
    }
  }
}
