/*
 * Name-choosing login view: gives the entered name and shows an error.
 */
namespace com.selmeren.client.content.dialogs.guest.view
{
	public interface IChooseNameView : IAbstractLoginDialogView
	{
		string GetUserName();

		void SetError(string text);
	}
}
