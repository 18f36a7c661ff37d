using com.selmeren.util;

namespace com.selmeren.client.content.facebook.view
{
    /// <summary>
    /// The Facebook requests dialog, which holds the gift-requests and send-gift tabs.
    /// </summary>
    public interface IFacebookRequestsManagerView : IView
    {
        void Init();

        IFBGiftRequestsView GetGiftRequestsSubview();

        IFBSendGiftView GetSendGiftSubview();

        void Show();

        void Hide();

        bool IsVisible();

        void UpdateButtonsState(FacebookRequestsManager.dialogs activeDialog);
    }
}
