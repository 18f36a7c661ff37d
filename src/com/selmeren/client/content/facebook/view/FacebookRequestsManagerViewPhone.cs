/*
 * A phone dialog with two tabs, send gifts and gift requests, that hosts both subviews and
 * forwards tab and close clicks to a FacebookRequestsManager presenter. Create takes the prefab's
 * component, leaves it inactive and stores the presenter along with the tab labels; Init must then
 * be called to wire the buttons. A tab switch first updates the tab visuals and shows a waiting
 * overlay through UpdateButtonsState, then asks the presenter to load the chosen content; Show and
 * Hide clear that overlay.
 */
using com.selmeren.client.content.dialogs;
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.facebook.view
{

    public class FacebookRequestsManagerViewPhone : InternalDialog3D, IFacebookRequestsManagerView, IView
    {
        [SerializeField] private Button sendGiftsButton;
        [SerializeField] private Button giftRequestsButton;

        [SerializeField] private FBGiftRequestsViewPhone giftRequestsView;
        [SerializeField] private FBSendGiftViewPhone sendGiftView;
        [SerializeField] private Button closeButton;

        [SerializeField] private Image requestsButtonNormal;
        [SerializeField] private Image requestsButtonPressed;
        [SerializeField] private Image SendButtonNormal;
        [SerializeField] private Image SendButtonPressed;
        [SerializeField] private Text requestButtonTextNormal;
        [SerializeField] private TextMeshProUGUI requestButtonTextPressed;

        [SerializeField] private Text sendButtonTextNormal;
        [SerializeField] private TextMeshProUGUI sendButtonTextPressed;

        private FacebookRequestsManager presenter;
        /// <summary>
        /// The tab currently marked as pressed; only UpdateButtonsState sets it.
        /// </summary>
        private FacebookRequestsManager.dialogs activeDialog;

        public static FacebookRequestsManagerViewPhone Create(FacebookRequestsManager presenter)
        {
            var prefab = Env.GetPrefab2("FacebookRequestsManager/FacebookRequestsManager");
            var manager = prefab.GetComponent<FacebookRequestsManagerViewPhone>();
            manager.gameObject.SetActive(false);

            manager.SetPresenter(presenter);

            return manager;
        }

        public IFBGiftRequestsView GetGiftRequestsSubview()
        {
            return giftRequestsView;
        }

        public IFBSendGiftView GetSendGiftSubview()
        {
            return sendGiftView;
        }

        public void Show()
        {
            // Clears any waiting overlay left by UpdateButtonsState before the dialog appears.
            WaitingDialog.Hide();
            Env.ShowDialog(this);
        }

        public void Hide()
        {
            WaitingDialog.Hide();
            Env.HideDialog(this);
        }

        /// <summary>
        /// Reflects the object's active state in the hierarchy, so an inactive parent also makes
        /// this false.
        /// </summary>
        public bool IsVisible()
        {
            return gameObject.activeInHierarchy;
        }

        private void SetPresenter(FacebookRequestsManager presenter)
        {
            this.presenter = presenter;
            // Normal and pressed labels get the same text, so switching between the two variants
            // never changes what a tab says.
            sendButtonTextNormal.text = Env.GetString(DefaultKeySet.LB_FB_SEND_GIFTS);
            sendButtonTextPressed.text = Env.GetString(DefaultKeySet.LB_FB_SEND_GIFTS);
            requestButtonTextNormal.text = Env.GetString(DefaultKeySet.LB_FB_GIFT_REQUESTS);
            requestButtonTextPressed.text = Env.GetString(DefaultKeySet.LB_FB_GIFT_REQUESTS);
        }

        /// <summary>
        /// Adds listeners each time it runs, so calling it twice would make every click act twice.
        /// </summary>
        public void Init()
        {
            sendGiftsButton.onClick.AddListener(() =>
            {
                // Clicking the send tab while it is already active does nothing and makes no
                // further presenter call.
                if (activeDialog != FacebookRequestsManager.dialogs.SendGifts)
                {
                    UpdateButtonsState(FacebookRequestsManager.dialogs.SendGifts);
                    presenter.forceShowSendGiftDialog();
                }
            });
            giftRequestsButton.onClick.AddListener(() =>
            {
                if (activeDialog != FacebookRequestsManager.dialogs.None)
                {
                    UpdateButtonsState(FacebookRequestsManager.dialogs.GiftRequests);
                    presenter.showGiftRequestsDialog(false);
                }
            });

            closeButton.onClick.AddListener(() => { presenter.Hide(); });
        }

        public void UpdateButtonsState(FacebookRequestsManager.dialogs activeDialog)
        {
            // The overlay stays up while the presenter loads the tab's content; this class clears
            // it only in Show and Hide.
            WaitingDialog.ShowOnTop();
            this.activeDialog = activeDialog;
            // Each tab has an image and label pair for its normal and pressed states. The active
            // tab shows its pressed pair and the other tab its normal pair, and for None or any
            // other value both tabs show normal.
            switch (activeDialog)
            {
                case FacebookRequestsManager.dialogs.SendGifts:
                    requestsButtonNormal.SetVisible(true);
                    requestsButtonPressed.SetVisible(false);
                    
                    SendButtonNormal.SetVisible(false);
                    SendButtonPressed.SetVisible(true);

                    // Labels are switched with enabled while images use SetVisible, because each
                    // tab carries two label components of different types.
                    sendButtonTextNormal.enabled = false;
                    sendButtonTextPressed.enabled = true;

                    requestButtonTextNormal.enabled = true;
                    requestButtonTextPressed.enabled = false;
                    break;
                case FacebookRequestsManager.dialogs.GiftRequests:
                    requestsButtonNormal.SetVisible(false);
                    requestsButtonPressed.SetVisible(true);

                    SendButtonNormal.SetVisible(true);
                    SendButtonPressed.SetVisible(false);

                    sendButtonTextNormal.enabled = true;
                    sendButtonTextPressed.enabled = false;

                    requestButtonTextNormal.enabled = false;
                    requestButtonTextPressed.enabled = true;
                    break;
                default:
                    requestsButtonNormal.SetVisible(true);
                    requestsButtonPressed.SetVisible(false);

                    SendButtonNormal.SetVisible(true);
                    SendButtonPressed.SetVisible(false);

                    sendButtonTextNormal.enabled = true;
                    sendButtonTextPressed.enabled = false;

                    requestButtonTextNormal.enabled = true;
                    requestButtonTextPressed.enabled = false;
                    break;
            }
        }

    
    }
}
