/*
 * Buddy notification with no buttons whose title says granted or requested. For example,
 * attributes with bit 0 set, such as 1, pick LB_BUDDY_AUTHORIZATION_GRANTED; any other value picks
 * LB_BUDDY_AUTHORIZATION_REQUESTED.
 */
using UnityEngine;
using UnityEngine.UI;

using com.selmeren.client.data;
using com.selmeren.client.data.player;

namespace com.selmeren.client.content.notify.view {

  public class AddBuddyNotifyViewPhone : NotifyBasicPlayerViewPhone {
    
    public static INotifyView Create(AddBuddyNotify presenter, BasicPlayer player) {
      NotifyBasicPlayerViewPhone view = NotifyBasicPlayerViewPhone.CreateView(presenter, player);
      view.SwitchViewState(viewState.withoutButtons);
      if (presenter.CheckPlayerAttributes(player)) {
        view.Action.text = Env.GetString(DefaultKeySet.LB_BUDDY_AUTHORIZATION_GRANTED);
      } else {
        view.Action.text = Env.GetString(DefaultKeySet.LB_BUDDY_AUTHORIZATION_REQUESTED);
      }
      return view;
    }
  }
}
