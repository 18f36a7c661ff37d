using System.Collections.Generic;
using com.selmeren.client.content.facebook.data;
using com.selmeren.util;

namespace com.selmeren.client.content.facebook.view
{
    /// <summary>
    /// The tab of the Facebook requests dialog that lists friends to send a gift or an invite to.
    /// </summary>
    public interface IFBSendGiftView : IView
    {
        void SetPresenter(FBSendGift presenter);

        void SetTitle(string text);

        void Show(string modeName);

        void Hide();

        void addFriends(List<FBFriend> friends);

        void removeFriend(FBFriend friend);

        void StopScrollLoader();

        void ResetScrollPos();

        bool isSelectedAll();

        void Lock();

        void Unlock();

        void Clear();
    }
}
