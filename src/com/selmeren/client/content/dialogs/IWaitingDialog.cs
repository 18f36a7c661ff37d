using com.selmeren.client.gui;

namespace com.selmeren.client.content.dialogs
{
    /// <summary>
    /// The dialog shown while the client waits for an answer.
    /// </summary>
    public interface IWaitingDialog : IInternalDialog
    {
    }
}
