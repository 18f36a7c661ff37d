/*
 * Confirm-info login view: resets itself, reads or sets the name, sets an avatar or the default
 * avatar, and shows errors.
 */
namespace com.selmeren.client.content.dialogs.guest.view
{
	public interface IConfirmInfoDialogView : IAbstractLoginDialogView
	{
		void ReinitDialog();

		string GetUserName();

		void SetUserName(string text);

		void SetDefaultAvatar();

		void SetAvatar(string name);

		void SetError(string text);
	}
}
