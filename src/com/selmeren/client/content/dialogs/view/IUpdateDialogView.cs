using com.selmeren.client.gui;

namespace com.selmeren.client.content.dialogs.view
{
    public interface IUpdateDialogView : IInternalDialog
    {
        /// <summary>
        /// A forced update leaves no way to play on without updating.
        /// </summary>
        void Show(string header, string title, string body, bool isForceUpdate);
    }
}
