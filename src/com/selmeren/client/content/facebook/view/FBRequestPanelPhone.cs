/*
 * A list row for one incoming gift request: it shows the sender's avatar, name and amount with a
 * plus sign, e.g. "+5" for amount 5, and forwards the accept button to the presenter.
 */
using com.selmeren.client.content.dialogs;
using com.selmeren.client.content.facebook.data;
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.facebook.view
{
    public class FBRequestPanelPhone : RectTransformPanel
    {
        [SerializeField] private Text nameLabel;
        [SerializeField] private TextMeshProUGUI amountLabel;
        [SerializeField] private TextMeshProUGUI acceptButtonLabel;
        [SerializeField] private Button acceptButton;

        [SerializeField] private AvatarImageSquare avatar;

        private FBRequest _request;

        public static FBRequestPanelPhone Create(FBRequest request, FBGiftRequests presenter)
        {
            var go = Env.GetPrefab2("FacebookRequestsManager/FBRequestPanel");
            var panel = go.GetComponent<FBRequestPanelPhone>();
            panel.Init(request, presenter);
            panel.gameObject.SetActive(true);
            return panel;
        }

        public void Init(FBRequest request, FBGiftRequests presenter)
        {
            _request = request;
            request.from.ApplyAvatar(avatar);
            nameLabel.text = request.from.name;
            amountLabel.text = "+" + request.amount;
            // A gift already sent in return gets the plain accept label; any other gift gets the
            // accept-and-send label.
            acceptButtonLabel.text = Env.GetString(request.inReturn ? DefaultKeySet.LB_FB_GIFT_REQUEST_BUTTON_ACCEPT : DefaultKeySet.LB_FB_GIFT_REQUEST_BUTTON_ACCEPT_AND_SEND);
            // The second argument is true exactly when the request is not a return gift, which
            // matches the accept-and-send label chosen above.
            acceptButton.onClick.AddListener(() => { presenter.accept(request, !request.inReturn); });
        }

        public FBRequest request
        {
            get { return _request; }
        }
    }
}
