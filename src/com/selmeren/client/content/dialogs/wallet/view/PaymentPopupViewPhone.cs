/*
 * View for the payment status popup. It loads its prefab and shows a processing message with the
 * OK button hidden. The presenter then replaces the message and reveals the button as the purchase
 * advances. Reset returns the popup to that starting state for the next purchase.
 */
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.dialogs.wallet.view
{
    public class PaymentPopupViewPhone : InternalDialog3D, IPaymentPopupView
    {
        
        [SerializeField]
        private Button okButton;
        [SerializeField]
        private TextMeshProUGUI statusLabel;
        [SerializeField]
        private TextMeshProUGUI okButtonText;

        private PaymentPopup presenter;


        public static PaymentPopupViewPhone Create(PaymentPopup presenter)
        {
            PaymentPopupViewPhone view =
                Env.GetPrefab2("PaymentDialog/InfoPopup", false).GetComponent<PaymentPopupViewPhone>();
            view.gameObject.SetActive(true);
            view.Init(presenter);
            return view;
        }

        /// <summary>
        /// Sets the presenter reference and the button listener, so it must run before use; Create
        /// calls it right after activating the object.
        /// </summary>
        public void Init(PaymentPopup presenter)
        {
            this.presenter = presenter;
            okButton.gameObject.SetActive(false);
            // The OK button forwards straight to the presenter's OkButtonAction.
            okButton.onClick.AddListener(presenter.OkButtonAction);

            okButtonText.text = Env.GetString(DefaultKeySet.LB_OK);
            
            setStatusMessage(Env.GetString(DefaultKeySet.LB_PAYMENTPOPUP_PROCESSING));
        }
        
        public void setStatusMessage(string message) {

            statusLabel.text = message;
        }

        public void showOkButton() {
            okButton.gameObject.SetActive(true);
        }
        
        public void Reset() {
            okButton.gameObject.SetActive(false);
            setStatusMessage(Env.GetString(DefaultKeySet.LB_PAYMENTPOPUP_PROCESSING));
        }
    }
}
