/*
 * Builds a publish notification as a plain info card through NotifyInfoViewPhone.CreateView. It
 * fills only Title and Message and leaves Action as the prefab has it.
 */
namespace com.selmeren.client.content.notify.view
{
    public class PublishNotifyViewPhone : NotifyInfoViewPhone
    {
        public static INotifyView Create(PublishNotify presenter
                    , string titleText, string messageText , string network)
        {
            var inforView = (NotifyInfoViewPhone)NotifyInfoViewPhone.CreateView(presenter);
            inforView.Title.text = titleText;
            inforView.Message.text = messageText;

            return inforView;
        }
    }
}
