/*
 * Notification that shows a title and a message for a network. It passes the three strings
 * unchanged to its view and uses the default display time.
 */
using com.selmeren.client.content.notify.view;
using com.selmeren.client.gui.ugui;

namespace com.selmeren.client.content.notify {
  public class PublishNotify : Notify {
    private readonly string titleText;
    private readonly string messageText;
    private readonly string network;

    public PublishNotify(string titleText, string messageText, string network) : base() {
      this.titleText = titleText;
      this.messageText = messageText;
      this.network = network;

      view = CreateView();
      SetupTimer();
    }

    protected INotifyView CreateView() {
      return PublishNotifyViewPhone.Create(this, titleText, messageText, network);
    }
  }
}
