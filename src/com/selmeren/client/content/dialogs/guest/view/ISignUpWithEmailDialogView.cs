/*
 * Email sign-up view: reads the email and both password entries, shows email and password errors
 * separately, and sets the default avatar and the photo popup.
 */
namespace com.selmeren.client.content.dialogs.guest.view
{
	public interface ISignUpWithEmailDialogView : IAbstractLoginDialogView
	{
		void SetDefaultAvatar();

		void SetTakePhotoPopupActive(bool isActive);

		string GetEmail();

		string GetPass();

		string GetRepeatePass();

		void SetEmailError(string text);

		void SetPassError(string text);
	}
}
