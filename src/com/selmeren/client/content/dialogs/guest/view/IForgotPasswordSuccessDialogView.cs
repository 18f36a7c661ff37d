/*
 * Forgot-password success view, told whether a mail address was entered.
 */
namespace com.selmeren.client.content.dialogs.guest.view
{
	public interface IForgotPasswordSuccessDialogView : IAbstractLoginDialogView
	{
		void SetMailEntered(bool mailEntered);
	}
}
