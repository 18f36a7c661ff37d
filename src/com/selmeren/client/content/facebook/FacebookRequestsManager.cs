/*
 * Coordinates two Facebook panels in one container view: incoming gift requests (FBGiftRequests)
 * and the send, ask or invite picker (FBSendGift). Each public show method returns if its panel is
 * already showing, then requires a Facebook user and ENABLE_FACEBOOK_GIFTS. It then asks
 * FacebookConnector for publish permissions before running an action that shows one sub-presenter
 * and hides the other. activeDialog holds the panel last marked active, set through
 * SetActiveDialog and passed to the view's buttons in Show(). The manager also owns the request
 * history that FBSendGift reads and writes.
 */
using com.selmeren.client.content.facebook.data;
using com.selmeren.client.content.dialogs;
using com.selmeren.client.data;
using UnityEngine;
using com.selmeren.client.content.facebook.view;
using Plugins.Facebook;
using com.selmeren.util;
using com.selmeren.client.nio.cmd;
using Logger = com.selmeren.util.Logger;

namespace com.selmeren.client.content.facebook
{
    /// <summary>
    /// Request manager class used for Receiving and Sending Requests About Facebook Gift
    /// </summary>
    public class FacebookRequestsManager : SimplePresenter<IFacebookRequestsManagerView>
    {

        public enum dialogs
        {
            GiftRequests, SendGifts, Other, None
        }

        private const bool DEBUG = true;

        /// <summary>
        /// Not reset by Hide, so it still names the last active panel after hiding.
        /// </summary>
        private dialogs activeDialog;

        private readonly FBRequestHistory requestHistory;

        private readonly FBGiftRequests giftRequests;
        private readonly FBSendGift sendGift;

        /// <summary>
        /// The container view is initialised before the sub-presenters are built, because
        /// FBSendGift's base constructor calls GetSendGiftSubview, which reads a subview from the
        /// container.
        /// </summary>
        public FacebookRequestsManager()
        {
            view.Init();

            giftRequests = new FBGiftRequests(this);
            sendGift = new FBSendGift(this);

            requestHistory = new FBRequestHistory();
        }

        /// <summary>
        /// Loads the request history from the server message.
        /// </summary>
        public void initReqHistory(SFBGiftRequest m)
        {
            requestHistory.init(m);
        }

        internal FBRequestHistory getReqHistory()
        {
            return requestHistory;
        }

        /// <summary>
        /// Refused while the send picker is loading or showing. A declined permission is only
        /// logged.
        /// </summary>
        public void showAskFriendsDialog()
        {
            if (isShowingSendGiftDialog())
            {
                return;
            }

            if (Env.GetClient().listener.isFacebook() && Env.GetBoolean(DefaultKeySet.ENABLE_FACEBOOK_GIFTS, false))
            {
                FacebookConnector.Instance.CheckPublishPermissions(askFriendsDialogAction, () =>
                {
                    Logger.debug("[Facebook] showAskFriendsDialog: User declined publish permissions");
                }, true);
            }
        }

        private void askFriendsDialogAction()
        {
            sendGift.forceAskFriendsMode();
            // True, so an empty friend list leaves the panel hidden and restores the default mode.
            sendGift.show(true);
            giftRequests.hide();
        }

        public void showInviteFriendsDialog()
        {
            if (isShowingSendGiftDialog())
            {
                return;
            }

            if (Env.GetClient().listener.isFacebook() && Env.GetBoolean(DefaultKeySet.ENABLE_FACEBOOK_GIFTS, false))
            {
                FacebookConnector.Instance.CheckPublishPermissions(inviteFriendsDialogAction, () =>
                {
                    Logger.debug("[Facebook] showInviteFriendsDialog: User declined publish permissions");
                }, true);
            }
        }

        private void inviteFriendsDialogAction()
        {
            sendGift.forceInviteFriendsMode();
            // False, so even an empty invitable-friends list is shown.
            sendGift.show(false);
            giftRequests.hide();
        }

        /// <summary>
        /// Blocked only while the container is visible with GiftRequests active.
        /// </summary>
        public void showGiftRequestsDialog(bool dontShowIfEmpty = false)
        {
            if (isShowingGiftRequestsDialog())
            {
                return;
            }

            if (Env.GetClient().listener.isFacebook() && Env.GetBoolean(DefaultKeySet.ENABLE_FACEBOOK_GIFTS, false))
            {
                FacebookConnector.Instance.CheckPublishPermissions(() =>
                {
                    giftRequestsDialogAction(dontShowIfEmpty);
                }, () =>
                {
                    Logger.debug("[Facebook] showGiftRequestsDialog: User declined publish permissions");
                }, true);
            }
        }

        private void giftRequestsDialogAction(bool dontShowIfEmpty)
        {
            giftRequests.show(dontShowIfEmpty);
            sendGift.hide();
        }

        public void showSendGiftDialog(bool dontShowIfEmpty = false)
        {
            if (isShowingSendGiftDialog())
            {
                return;
            }

            if (Env.GetClient().listener.isFacebook() && Env.GetBoolean(DefaultKeySet.ENABLE_FACEBOOK_GIFTS, false))
            {
                FacebookConnector.Instance.CheckPublishPermissions(() =>
                {
                    sendGiftDialogAction(dontShowIfEmpty);
                }, () =>
                {
                    Logger.debug("[Facebook] showSendGiftDialog: User declined publish permissions");
                }, true);
            }
        }

        private void sendGiftDialogAction(bool dontShowIfEmpty)
        {
            // Restores the default mode, undoing an earlier ask or invite force.
            sendGift.restoreDefMode();
            sendGift.show(dontShowIfEmpty);
            giftRequests.hide();
        }

        /// <summary>
        /// Hides both panels first so that isShowingSendGiftDialog is false and the guard in
        /// showSendGiftDialog lets the request through.
        /// </summary>
        public void forceShowSendGiftDialog()
        {
            giftRequests.hide();
            sendGift.hide();

            showSendGiftDialog(false);
        }

        public void Hide()
        {
            view.Hide();

            giftRequests.hide();
            sendGift.hide();

            // Calls showGiftsIfNeeded(false) on the listener when the gift requests panel was the
            // active one.
            if (activeDialog == dialogs.GiftRequests)
            {
                Env.GetClient().listener.showGiftsIfNeeded(false);
            }
        }

        public bool isShowingDialogs()
        {
            return view.IsVisible();
        }

        public bool isShowingSendGiftDialog()
        {
            return sendGift.isShowing();
        }

        /// <summary>
        /// Requires both the visible container and the GiftRequests mark, because activeDialog
        /// keeps its value after Hide.
        /// </summary>
        public bool isShowingGiftRequestsDialog()
        {
            return isShowingDialogs() && activeDialog == dialogs.GiftRequests;
        }

        protected override IFacebookRequestsManagerView CreateView()
        {
            return FacebookRequestsManagerViewPhone.Create(this);
        }

        public IFBGiftRequestsView GetGiftRequestsSubview(FBGiftRequests presenter)
        {
            IFBGiftRequestsView gView = View.GetGiftRequestsSubview();
            gView.SetPresenter(presenter);
            return gView;
        }

        public IFBSendGiftView GetSendGiftSubview(FBSendGift presenter)
        {
            IFBSendGiftView gView = View.GetSendGiftSubview();
            gView.SetPresenter(presenter);
            return gView;
        }

        /// <summary>
        /// Always updates the buttons and hides the waiting dialog. The container is shown only
        /// when the listener's player state is not 2.
        /// </summary>
        public void Show()
        {
            view.UpdateButtonsState(activeDialog);

            WaitingDialog.Hide();
            if (Env.GetClient().listener.getPlayerState() != 2)
            {
                view.Show();
            }
        }

        public void SetActiveDialog(dialogs activeDialog)
        {
            this.activeDialog = activeDialog;
        }

        public bool isFacebookUser()
        {
            return Env.GetClient().listener.isFacebook();
        }

    }

}
