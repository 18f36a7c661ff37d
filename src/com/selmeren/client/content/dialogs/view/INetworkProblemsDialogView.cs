using com.selmeren.util;

namespace com.selmeren.client.content.dialogs.view
{
    /// <summary>
    /// Shows the state of a lost connection: a full dialog or an inline banner.
    /// </summary>
    public interface INetworkProblemsDialogView : IView
    {
        void Show(NetworkProblemsDialog.NetworkProblemsState state);

        void SetState(NetworkProblemsDialog.NetworkProblemsState state);

        /// <summary>
        /// Shows the countdown to the next reconnect, in seconds.
        /// </summary>
        void ShowTimer(int time);

        void HideTimer();

        void Dispose();
    }
}
