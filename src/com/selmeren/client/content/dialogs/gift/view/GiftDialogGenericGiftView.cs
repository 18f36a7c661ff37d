/*
 * Fills the generic gift panel. When msg.given is true, it shows the header text, gift amount,
 * post-gift balance and captions. Otherwise it switches to error mode with the gift name and body
 * text and stops the panel's Animation. Either way the buttons close the presenter and the picture
 * comes from the texture GiftDialog is loading.
 */
using com.selmeren.client.content.dialogs.gift;
using com.selmeren.client.content.dialogs.gift.view;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using com.selmeren.util;
using com.selmeren.client.nio.cmd;
using TMPro;
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;

namespace com.selmeren.client.content.dialogs.gift.view
{
    public class GiftDialogGenericGiftView : MonoBehaviour
    {

        [SerializeField]
        private RawImage giftImage;

        [SerializeField]
        private GameObject textImageContainer;

        [SerializeField]
        private TextMeshProUGUI dialogTitle;

        [SerializeField]
        private Text genericGiftText;

        [SerializeField]
        private GameObject youGiftLabelObj;

        [SerializeField]
        private TextMeshProUGUI youGiftLabelName;

        [SerializeField]
        private TextMeshProUGUI youGiftLabelCount;

        [SerializeField]
        private GameObject balanceLabelObj;

        [SerializeField]
        private TextMeshProUGUI balanceLabelName;

        [SerializeField]
        private TextMeshProUGUI balanceLabelCount;

        [SerializeField]
        private Button thanksBtn;

        [SerializeField]
        private TextMeshProUGUI thanksLblText;

        [SerializeField]
        private Button closeBtn;

        [SerializeField]
        private TextMeshProUGUI errorHeaderText;

        [SerializeField]
        private Text errorText;

        /// <summary>
        /// Hides the amounts and the picture container and shows the error header and text. Nothing
        /// here turns them back.
        /// </summary>
        public void EnableErrorMode()
        {
            balanceLabelObj.SetActive(false);
            youGiftLabelObj.SetActive(false);
            textImageContainer.SetActive(false);

            errorHeaderText.gameObject.SetActive(true);
            errorText.gameObject.SetActive(true);
        }

        public void Create(GiftDialogViewPhone mainView, SGifts.GenericGift msg)
        {
            gameObject.SetActive(true);

            // The button reads Thanks when the gift was given, otherwise OK.
            thanksLblText.text = Env.GetString(msg.given ? DefaultKeySet.LB_GIFT_WINDOW_BUTTON_THANKS : DefaultKeySet.LB_OK);

            thanksBtn.onClick.AddListener(() =>
            {
                mainView.GetPresenter().Hide();
            });
            closeBtn.onClick.AddListener(() =>
            {
                mainView.GetPresenter().Hide();
            });


            // The texture may still be loading. SetNativeSize uses its size at this moment, which
            // is 446x120 for the placeholder GiftDialog creates.
            giftImage.texture = mainView.GetGeneticGiftImage();
            giftImage.SetNativeSize();

            if (msg.given)
            {
                genericGiftText.text = msg.headerText;

                youGiftLabelCount.text = UIUtils.moneyToStringC(msg.credits, true);
                balanceLabelCount.text = UIUtils.moneyToStringC(msg.playerBalance, false);
                // The balance label shows the total after the gift. For example, balance 1000 and
                // credits 200 display 1200.
                balanceLabelCount.text = UIUtils.moneyToStringC(msg.playerBalance + msg.credits, false);
                youGiftLabelName.text = Env.GetString(DefaultKeySet.LB_EXTRA_GIFT_WINDOW_YOUR) + " " + Env.GetString(DefaultKeySet.LB_GIFT_WINDOW_EXTRA_GIFT);
                balanceLabelName.text = Env.GetString(DefaultKeySet.LB_EXTRA_GIFT_WINDOW_YOUR) + " " + Env.GetString(DefaultKeySet.LB_EXTRA_GIFT_WINDOW_BALANCE);
            }
            else
            {
                EnableErrorMode();

                errorHeaderText.text = msg.giftName;
                errorText.text = msg.bodyText;

                // Disables the Animation component only on the not-given path.
                GetComponent<Animation>().enabled = false;
            }
            dialogTitle.text = Env.GetString(DefaultKeySet.LB_GIFT_WINDOW_EXTRA_GIFT);
        }
    }
}
