/*
 * Builds the buddy request view and picks its button layout from the presenter's limit check and
 * rank check.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.client.content.dialogs;

namespace com.selmeren.client.content.notify.view {

  public class BuddyAuthorizationRequestNotifyViewPhone : NotifyBasicPlayerViewPhone {

    public static INotifyView Create(BuddyAuthorizationRequestNotify presenter, BasicPlayer player) {
      NotifyBasicPlayerViewPhone view = NotifyBasicPlayerViewPhone.CreateView(presenter, player);
      view.SwitchViewState(viewState.oneRedButton);
      view.Action.text = Env.GetString(DefaultKeySet.LB_BUDDY_AUTHORIZATION_REQUEST);
      // Buddy attributes of exactly 2 label the red button as decline, and any other value, such
      // as 3, labels it as block; the click handler is the same decline in both cases.
      view.RedButtonText.text = Env.GetString((player.getBuddyAttributes() == 2) 
        ? DefaultKeySet.LB_DECLINE : DefaultKeySet.LB_BLOCK);
      view.RedButton.onClick.AddListener(() => presenter.OnDeclineActionPerformed());
      // Under the limit, the layout grows to accept plus decline. At the limit, the title switches
      // to the limit text, and players who are neither SVip nor admin get a third button offering
      // the next limit.
      if (presenter.CheckLimit()) {
        view.SwitchViewState(viewState.twoButtons);
        view.GreenButtonText.text = Env.GetString(DefaultKeySet.LB_ACCEPT);
        view.GreenButton.onClick.AddListener(() => presenter.OnAcceptActionPerformed());
      }
      else {
        view.Action.text = Env.GetString(DefaultKeySet.LB_BUDDY_AUTHORIZATION_REQUEST_LIMIT_REACHED);
        if (presenter.CheckMe()) {
          view.SwitchViewState(viewState.threeButtons);
          view.BlueButtonText.text = BuddyAuthorizationRequestDialog.getNextLimitName();
          view.BlueButton.onClick.AddListener(() => presenter.OnUpgradeActionPerformed());
        }
      }
      return view;
    }
  }
}
