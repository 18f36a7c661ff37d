/*
 * Login view: gives the entered name and password and shows an error.
 */
namespace com.selmeren.client.content.dialogs.guest.view
{
	public interface ILoginView : IAbstractLoginDialogView
	{
		string GetUserName();

		string GetPass();

		void SetError(string text);
	}
}
