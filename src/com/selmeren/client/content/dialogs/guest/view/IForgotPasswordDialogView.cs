/*
 * Forgot-password view: reads and sets the user name and shows an error.
 */
namespace com.selmeren.client.content.dialogs.guest.view
{
	public interface IForgotPasswordDialogView : IAbstractLoginDialogView
	{
		string GetUserName();

		void SetUserName(string text);

		void SetError(string text);
	}
}
