/*
 * Phone view of the forgot-password dialog. It shows localized texts, hands the trimmed user name
 * or email to its ForgotPasswordDialog presenter and shows an error line. Create takes the view
 * from the LoginScreen prefab, activates it and stores the presenter. Init fills the texts and
 * wires the request and close buttons to the presenter. Reset returns the form to its empty state,
 * and StartWaiting and StopWaiting lock and unlock the input around a request.
 */
using com.selmeren.client.data;
using com.selmeren.client.gui.scripts;
using com.selmeren.util;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace com.selmeren.client.content.dialogs.guest.view
{
    public class ForgotPasswordDialogViewPhone : AbstractLoginDialogViewPhone, IAbstractLoginDialogView, IForgotPasswordDialogView
    {
        [SerializeField]
        private TextMeshProUGUI title;

        [SerializeField]
        private Text description;

        [SerializeField]
        private InputField nameText;

        [SerializeField]
        private Text error;

        [SerializeField]
        private TextMeshProUGUI requestButtonText;

        [SerializeField]
        private Button requestButton;

        [SerializeField]
        private Button close;

        [SerializeField]
        private Text prefilledText;


        /// <summary>
        /// Set by Create or SetPresenter. The button lambdas read it only when clicked, so it may
        /// be assigned after Init runs.
        /// </summary>
        private ForgotPasswordDialog presenter;

        
        /// <summary>
        /// create instance of view.
        /// </summary>
        public static ForgotPasswordDialogViewPhone Create(ForgotPasswordDialog presenter)
        {
            ForgotPasswordDialogViewPhone View = Env.GetPrefab2("LoginScreen/ForgotPasswordDialog").GetComponent<ForgotPasswordDialogViewPhone>();
            View.gameObject.SetActive(true);
            View.SetPresenter(presenter);
            return View;
        }

        public void SetPresenter(ForgotPasswordDialog presenter)
        {
            this.presenter = presenter;
        }


        public override void Init()
        {
            prefilledText.text = Env.GetString(DefaultKeySet.LB_ENTER_USERNAME_OR_EMAIL);
            title.text = Env.GetString(DefaultKeySet.LB_REQUEST_PASSWORD);
            description.text = Env.GetString(DefaultKeySet.LB_FORGOT_INTRO);
            error.text = string.Empty;
            requestButtonText.text = Env.GetString(DefaultKeySet.LB_REQUEST);

            // AddListener appends, so each extra Init call adds another listener, and one click
            // would then call RequestPassword once per Init.
            requestButton.onClick.AddListener(() => { presenter.RequestPassword(); });

            close.onClick.AddListener(() => { presenter.Close(); });

            // Adds a fresh ActionOnDeselect component to the field. When focus leaves and the
            // trimmed text is empty, the hint is enabled again; text of only spaces counts as
            // empty.
            ActionOnDeselect onDeselect1 = nameText.gameObject.AddComponent<ActionOnDeselect>();
            onDeselect1.action += () => {
                if (string.IsNullOrEmpty(nameText.text.Trim())) prefilledText.enabled = true;
            };
        }


        #region IForgotPasswordDialogView Members
        /// <summary>
        /// get user's login input from UI component.
        /// </summary>
        public string GetUserName()
        {
            // Surrounding whitespace is removed, so "  bob " reaches the presenter as "bob".
            return nameText.text.Trim();
        }

        /// <summary>
        /// set user's login input from UI component.
        /// </summary>
        public void SetUserName(string text)
        {
            // The argument is trimmed before it is written, so a null argument throws at Trim.
            nameText.GetComponent<InputField>().text = text.Trim();
        }


        /// <summary>
        /// Update Login screen UI.
        /// </summary>
        public void SetError(string text)
        {
            error.text = text;
        }
        #endregion

        #region IAbstractLoginDialogView Members
        public override void Reset()
        {
            base.Reset();

            // The error, the typed name and the hint all go back to their first state, so a
            // reopened dialog shows no trace of an earlier request.
            SetError(string.Empty);
            SetUserName(string.Empty);
            nameText.text = string.Empty;
            prefilledText.enabled = true;
        }
        /// <summary>
        /// disable user input and start waiting animation
        /// </summary>
        public override void StartWaiting()
        {
            base.StartWaiting();

            // Only the InputField component is disabled, so typing stops while the object stays
            // visible; StopWaiting turns it back on.
            nameText.GetComponent<InputField>().enabled = false;

        }

        /// <summary>
        /// enable user input and stop waiting animation
        /// </summary>
        public override void StopWaiting()
        {
            base.StopWaiting();

            nameText.GetComponent<InputField>().enabled = true;

        }
        #endregion
    }
}
