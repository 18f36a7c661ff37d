using com.selmeren.util;

namespace com.selmeren.client.content.header.view
{
    /// <summary>
    /// Shows the time left to the next gift, or the button that collects it.
    /// </summary>
    public interface IAbstractGiftTimerView : IView
    {
        void setTime(string hours, string min);

        void showTimer();

        void showCollectButton();
    }
}
