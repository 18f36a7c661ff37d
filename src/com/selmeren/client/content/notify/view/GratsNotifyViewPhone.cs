/*
 * Builds the congratulations view from the shared player view, with one green button labeled
 * accept and a fixed title and text from localized strings.
 */
using UnityEngine;

using com.selmeren.client.data;
using com.selmeren.client.data.player;

using com.selmeren.client.gui;
using com.selmeren.util;

namespace com.selmeren.client.content.notify.view {

  public class GratsNotifyViewPhone : NotifyBasicPlayerViewPhone {

    public static INotifyView Create(GratsNotify presenter, BasicPlayer player) {
      NotifyBasicPlayerViewPhone view = NotifyBasicPlayerViewPhone.CreateView(presenter, player);
      view.SwitchViewState(viewState.oneGreenButton);
      view.Action.text = Env.GetString(DefaultKeySet.LB_GRATS_TITLE).Replace("<name>", string.Empty);
      view.Message.text = Env.GetString(DefaultKeySet.LB_GRATS_TEXT);
      view.GreenButtonText.text = Env.GetString(DefaultKeySet.LB_ACCEPT);
      // Accepting just calls hideNotify; as in the other player notifications, the title's name
      // placeholder is blanked.
      view.GreenButton.onClick.AddListener(() => presenter.hideNotify());
      return view;
    }
  }
}
