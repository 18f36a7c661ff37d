/*
 * Congratulations notification for a player. It keeps the player only to build its view, and uses
 * the default display time and the base click behavior.
 */
using com.selmeren.client.content.notify.view;
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.client.gui.ugui;

namespace com.selmeren.client.content.notify {
  public class GratsNotify : Notify {
    private readonly BasicPlayer player;

    public GratsNotify(BasicPlayer player)
      : base() {
      this.player = player;
      view = CreateView();
      SetupTimer();
    }

    protected view.INotifyView CreateView() {
      return GratsNotifyViewPhone.Create(this, player);
    }
  }
}
