/*
 * Notification type whose constructor takes a player and an id and only runs the base constructor.
 */
using com.selmeren.client.content.header;
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.client.gui.ugui;
using com.selmeren.util.support;

namespace com.selmeren.client.content.notify {
  public class CollectableComponentNotify : Notify {

    public CollectableComponentNotify(BasicPlayer player, int id) : base() {
      
    }
  }
}
