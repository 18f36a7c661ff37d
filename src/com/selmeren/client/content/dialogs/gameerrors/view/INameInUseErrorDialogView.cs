/*
 * Marker view for the name-in-use error dialog; it adds nothing to IInternalDialog.
 */
using com.selmeren.client.gui;

namespace com.selmeren.client.content.dialogs.gameerrors.view
{
    public interface INameInUseErrorDialogView : IInternalDialog
    {
    }
}
