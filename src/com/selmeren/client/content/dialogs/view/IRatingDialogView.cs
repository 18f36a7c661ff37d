/*
 * Rating dialog view that can also show a thank-you message.
 */
using com.selmeren.client.gui;

namespace com.selmeren.client.content.dialogs.view
{
    public interface IRatingDialogView : IInternalDialog
    {
        void ShowThankYou();
    }
}
