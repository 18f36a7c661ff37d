using System.Collections.Generic;
using com.selmeren.client.content.facebook.data;
using com.selmeren.util;

namespace com.selmeren.client.content.facebook.view
{
    /// <summary>
    /// The tab of the Facebook requests dialog that lists the gift requests received.
    /// </summary>
    public interface IFBGiftRequestsView : IView
    {
        void SetPresenter(FBGiftRequests presenter);

        void SetTitle(string text);

        void Show();

        void Hide();

        void addRequests(List<FBRequest> requests);

        void removeRequest(FBRequest request);

        void Lock();

        void Unlock();

        void Clear();
    }
}
