/*
 * Notification telling whether a buddy authorization was granted or requested, chosen from the
 * player's buddy attributes.
 */
using com.selmeren.client.content.notify.view;
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.client.gui.ugui;

namespace com.selmeren.client.content.notify {
  public class AddBuddyNotify : Notify {
    private readonly BasicPlayer player;

    public AddBuddyNotify(BasicPlayer player) : base() {
      this.player = player;

      view = CreateView();
      SetupTimer();
    }

    protected view.INotifyView CreateView() {
      return AddBuddyNotifyViewPhone.Create(this, player);
    }

    public bool CheckPlayerAttributes(BasicPlayer player) {
      // Tests bit 0: attributes 3 gives true, and 2 gives false.
      return (player.getBuddyAttributes() & 1) == 1;
    }
  }
}
