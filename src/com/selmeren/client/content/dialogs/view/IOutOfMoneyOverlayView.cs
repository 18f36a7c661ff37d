/*
 * Out-of-money overlay view, which the presenter can only show.
 */
using com.selmeren.util;

namespace com.selmeren.client.content.dialogs.view
{
    public interface IOutOfMoneyOverlayView : IView
    {
        void Show();
    }
}
