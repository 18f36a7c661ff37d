using com.selmeren.util;

namespace com.selmeren.client.content.dialogs.guest.view
{
	/// <summary>
	/// A panel of the login flow: a dialog or a part of the login screen.
	/// </summary>
	public interface IAbstractLoginDialogView : IView
	{
		void Init();

		void Show();

		void Hide();

		bool IsWaiting();

		void StartWaiting();

		void StopWaiting();

		void Reset();

		bool IsVisible();
	}
}
