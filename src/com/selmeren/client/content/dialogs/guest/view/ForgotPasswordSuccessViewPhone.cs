/*
 * Phone view shown after a password request succeeds. It chooses its title by whether an email or
 * a user name was entered, and both its OK and close buttons call Close on the
 * ForgotPasswordSuccessDialog presenter. The title is picked inside Init from the mailEntered
 * flag, so SetMailEntered has to run before Init. Otherwise the flag is still false and the
 * user-name title is shown.
 */
using com.selmeren.client.data;
using com.selmeren.util;
using com.selmeren.client.gui.scripts;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace com.selmeren.client.content.dialogs.guest.view
{
    public class ForgotPasswordSuccessViewPhone : AbstractLoginDialogViewPhone, IAbstractLoginDialogView, IForgotPasswordSuccessDialogView
    {

        [SerializeField]
        private TextMeshProUGUI title;

        [SerializeField]
        private Text description;

        [SerializeField]
        private TextMeshProUGUI okButtonText;

        [SerializeField]
        private Button okButton;

        [SerializeField]
        private Button closeButton;


        /// <summary>
        /// Read only by Init; it stays false until SetMailEntered sets it.
        /// </summary>
        private bool mailEntered;


        private ForgotPasswordSuccessDialog presenter;



        /// <summary>
        /// create instance of view.
        /// </summary>
        public static ForgotPasswordSuccessViewPhone Create(ForgotPasswordSuccessDialog presenter)
        {
            ForgotPasswordSuccessViewPhone View = Env.GetPrefab2("LoginScreen/ForgotPasswordSuccessDialog").GetComponent<ForgotPasswordSuccessViewPhone>();
            View.gameObject.SetActive(true);
            View.SetPresenter(presenter);
            return View;
        }

        public void SetPresenter(ForgotPasswordSuccessDialog presenter)
        {
            this.presenter = presenter;
        }


        public override void Init()
        {
            base.Init();

            closeButton.onClick.AddListener(() => { presenter.Close(); });

            // Example: SetMailEntered(true) followed by Init gives the email title. A
            // SetMailEntered call made after Init leaves the text unchanged until Init runs again.
            if (mailEntered)
            {
                title.text = Env.GetString(DefaultKeySet.LB_FORGOT_SUCCESS_EMAIL);
            }
            else
            {
                title.text = Env.GetString(DefaultKeySet.LB_FORGOT_SUCCESS_USERNAME);
            }
            description.text = Env.GetString(DefaultKeySet.LB_FORGOT_SUCCESS_MSG);
            okButtonText.text = Env.GetString(DefaultKeySet.LB_OK);
            okButton.onClick.AddListener(() => { presenter.Close(); });
        }



        #region IForgotPasswordSuccessDialogView Members

        /// <summary>
        /// set if mail was entered 
        /// </summary>
        public void SetMailEntered(bool mailEntered)
        {
            this.mailEntered = mailEntered;
        }

        #endregion
    }
}
