using com.selmeren.util;

namespace com.selmeren.client.content.dialogs.guest.view
{
	/// <summary>
	/// The login screen, which holds the login panels and shows one at a time.
	/// </summary>
	public interface ILoginScreenView : IView
	{
		void AddSubView(IAbstractLoginDialogView view);

		bool IsVisible();

		void SwitchView(IAbstractLoginDialogView view);
	}
}
