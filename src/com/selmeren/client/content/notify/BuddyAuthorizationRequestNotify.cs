/*
 * Presents an incoming buddy request with accept, decline and upgrade actions. Each action hides
 * the notification first, and accept sends its reply only while the buddy list is under the limit.
 */
using System;
using com.selmeren.client.content.dialogs;
using com.selmeren.client.content.notify.view;
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio.cmd;

namespace com.selmeren.client.content.notify {

  public class BuddyAuthorizationRequestNotify : Notify {
    private readonly BasicPlayer player;
    
    public BuddyAuthorizationRequestNotify(BasicPlayer player) : base() {
      this.player = player;

      view = CreateView();
      SetupTimer();
    }

    #region Protected
    protected view.INotifyView CreateView() {
      return BuddyAuthorizationRequestNotifyViewPhone.Create(this, player);
    }
    #endregion Protected

    #region Item actions
    public void OnAcceptActionPerformed() {
        hideNotify();
        if (Env.GetBuddiesList().getNumOfBuddies() < BuddyAuthorizationRequestDialog.getLimit()) {
            Env.GetClient().addMsg(new AckAddBuddy(394, Env.GetMe().getId(), player.getId(), true));
        }
    }

    public void OnDeclineActionPerformed() {
        hideNotify();
        Env.GetClient().addMsg(new AckAddBuddy(394, Env.GetMe().getId(), player.getId(), false));
    }

    public void OnUpgradeActionPerformed() {
      hideNotify();
      // Backslashes are escaped before quotes, so the escapes added for quotes are not doubled;
      // a'b becomes iconTrayClick('a\'b').
      string name = (Env.GetMe().Name ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
      Env.InvokeLaterJSFunction("iconTrayClick('" + name + "')");
    }
    #endregion Item actions

    #region Events
    /// <summary>
    /// A click on the body neither plays the click sound nor hides the request; only the buttons
    /// act.
    /// </summary>
    public override void OnMouseClicked() { /* nothing */ }
    #endregion Events

    #region Logic
    public bool CheckLimit() {
      // Uses the same comparison as accept; the view picks its buttons from this result.
      int maxNumOfBuddies = BuddyAuthorizationRequestDialog.getLimit();
      int numOfBuddies = Env.GetBuddiesList().getNumOfBuddies();
      return numOfBuddies < maxNumOfBuddies;
    }

    public bool CheckMe() {
      // Decides whether the view offers an upgrade button once the limit is reached.
      return !Env.GetMe().isSVip() && !Env.GetMe().isAdmin();
    }
    #endregion Logic
  }
}
