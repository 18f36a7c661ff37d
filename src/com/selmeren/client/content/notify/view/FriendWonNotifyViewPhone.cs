/*
 * Builds the friend-won view with one green congratulate button bound to GratsAction.
 */
using System;
using UnityEngine;

using com.selmeren.client.data;
using com.selmeren.client.data.player;

using com.selmeren.client.gui;
using com.selmeren.util;

namespace com.selmeren.client.content.notify.view {

  public class FriendWonNotifyViewPhone : NotifyBasicPlayerViewPhone {

    public static INotifyView Create(FriendWonNotify presenter, BasicPlayer player, string gameType) {
      NotifyBasicPlayerViewPhone view = NotifyBasicPlayerViewPhone.CreateView(presenter, player);
      view.SwitchViewState(viewState.oneGreenButton);
      // The title's <name> placeholder is removed rather than filled. The message's <gameType>
      // placeholder receives the label the presenter chose for the win type.
      view.Action.text = Env.GetString(DefaultKeySet.LB_FRIEND_WON_NOTIFY_TITLE).Replace("<name>", String.Empty);
      String txt = Env.GetString(DefaultKeySet.LB_FRIEND_WON_NOTIFY_TEXT).Replace("<gameType>", gameType);
      view.Message.text = txt;
      view.GreenButtonText.text = Env.GetString(DefaultKeySet.LB_GRATS);
      view.GreenButton.onClick.AddListener(() => presenter.GratsAction());
      return view;
    }
  }
}
