/*
 * Phone sign-up form for email registration. It reads the email, password and repeated password
 * for the SignUpWithEmailDialog presenter and shows separate email and password error lines. It
 * forwards the close button, the terms link, avatar clicks and the play button, which also passes
 * the terms toggle state. Focus drives validation: leaving a field calls the presenter's matching
 * lost-focus method, and selecting a field clears errors by a rule that differs per field. Init
 * wires everything and ends with Reset, and StartWaiting and StopWaiting lock and unlock all three
 * fields and the toggle.
 */
using com.selmeren.client.data;
using com.selmeren.client.gui.scripts;
using com.selmeren.util;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Plugins;

namespace com.selmeren.client.content.dialogs.guest.view
{
    public class SignUpWithEmailDialogViewPhone : AbstractLoginDialogViewPhone, IAbstractLoginDialogView, ISignUpWithEmailDialogView
    {
        [SerializeField]
        private TextMeshProUGUI title;

        [SerializeField]
        private Text mailError;

        [SerializeField]
        private Text passError;

        [SerializeField]
        private Text termsText;

        [SerializeField]
        private Text registerInfoText;

        [SerializeField]
        private TextMeshProUGUI playButtonText;

        [SerializeField]
        private InputField mailField;

        [SerializeField]
        private InputField passField;

        [SerializeField]
        private InputField repeatePassField;

        [SerializeField]
        private Button playButton;

        [SerializeField]
        private Button closeButton;

        [SerializeField]
        private Toggle termsToggle;

        [SerializeField]
        private RawImage avatar;

        [SerializeField]
        private Text emailPrefilled;

        [SerializeField]
        private Text passPrefilled;

        [SerializeField]
        private Text repeatePassPrefilled;



        /// <summary>
        /// Read by the Init listeners when they fire. Create assigns it before it subscribes the
        /// avatar click.
        /// </summary>
        private SignUpWithEmailDialog presenter;


        /// <summary>
        /// create instance of view.
        /// </summary>
        public static SignUpWithEmailDialogViewPhone Create(SignUpWithEmailDialog presenter)
        {
            SignUpWithEmailDialogViewPhone View = Env.GetPrefab2("LoginScreen/SignUpWithEmailDialog").GetComponent<SignUpWithEmailDialogViewPhone>();
            View.gameObject.SetActive(true);
            View.SetPresenter(presenter);
            // This handler is added in Create, not Init, and captures the presenter argument
            // itself. A later SetPresenter call therefore does not redirect avatar clicks. The
            // avatar object needs a PointerClickDispatcher component.
            View.avatar.GetComponent<PointerClickDispatcher>().OnClick += (data) => {
                presenter.AvatarSpriteAction();
            };

            return View;
        }

        public void SetPresenter(SignUpWithEmailDialog presenter)
        {
            this.presenter = presenter;
        }


        public override void Init()
        {
            base.Init();

            passPrefilled.text = Env.GetString(DefaultKeySet.LB_ENTER_PASSWORD);
            repeatePassPrefilled.text = Env.GetString(DefaultKeySet.LB_REPEAT_PASSWORD);
            emailPrefilled.text = Env.GetString(DefaultKeySet.LB_ENTER_EMAIL);

            closeButton.onClick.AddListener(() => { presenter.Close(); });

            title.text = Env.GetString(DefaultKeySet.LB_SIGN_UP_WITH_EMAIL);
            termsText.text = Env.GetString(DefaultKeySet.LB_I_AGREE_WITH_TERMS).StripTagsCharArray();
            registerInfoText.text = Env.GetString(DefaultKeySet.LB_REGISTER_INFO_TEXT);
            termsText.GetComponent<Button>().onClick.AddListener(() => { presenter.TermsOfUse(); });

            playButtonText.text = Env.GetString(DefaultKeySet.LB_PLAY_NOW);
            // The toggle is read at click time, so the presenter gets false whenever the terms box
            // is unticked.
            playButton.onClick.AddListener(() => { presenter.CompleteButtonAction(termsToggle.isOn); });

            // The email keyboard layout is set for the mail field, and both password fields mask
            // their input.
            mailField.keyboardType = TouchScreenKeyboardType.EmailAddress;
            passField.inputType = InputField.InputType.Password;
            repeatePassField.inputType = InputField.InputType.Password;

            // Each deselect handler first tells the presenter which field lost focus, then shows
            // the hint again if that field is empty. Only the email check trims, so a password of
            // spaces keeps its hint hidden.
            ActionOnDeselect onEmailDeselect = mailField.gameObject.AddComponent<ActionOnDeselect>();
            onEmailDeselect.action += () => {
                presenter.EmailLostFocus();
                if (string.IsNullOrEmpty(mailField.text.Trim())) emailPrefilled.enabled = true;
            };
            ActionOnDeselect onPassDeselect = passField.gameObject.AddComponent<ActionOnDeselect>();
            onPassDeselect.action += () => {
                presenter.PassLostFocus();
                if (string.IsNullOrEmpty(passField.text)) passPrefilled.enabled = true;
            };
            ActionOnDeselect onRepeatePassDeselect = repeatePassField.gameObject.AddComponent<ActionOnDeselect>();
            onRepeatePassDeselect.action += () => {
                presenter.RepeatePassLostFocus();
                if (string.IsNullOrEmpty(repeatePassField.text)) repeatePassPrefilled.enabled = true;
            };

            // Selecting the email field clears both error lines. Selecting the password field
            // clears only the password error. Selecting the repeat field clears the password error
            // only when the presenter's RepeatePassShouldClearErrors returns true.
            ActionOnSelect onEmailSelect = mailField.gameObject.AddComponent<ActionOnSelect>();
            onEmailSelect.action += ClearErrors;
            ActionOnSelect onPassSelect = passField.gameObject.AddComponent<ActionOnSelect>();
            onPassSelect.action += CleareRepeatePassErrors;
            ActionOnSelect onRepeatePassSelect = repeatePassField.gameObject.AddComponent<ActionOnSelect>();
            onRepeatePassSelect.action += RepeatePassErrorsSelect;

            Reset();
        }

        /// <summary>
        /// Empties both error lines; used by Reset and when the email field is selected.
        /// </summary>
        protected void ClearErrors()
        {
            SetPassError(string.Empty);
            SetEmailError(string.Empty);
        }

        #region IAbstractLoginDialogView Members
        public override void Reset()
        {
            base.Reset();

            ClearErrors();
            mailField.text = string.Empty;
            passField.text = string.Empty;
            repeatePassField.text = string.Empty;
            passPrefilled.enabled = true;
            repeatePassPrefilled.enabled = true;
            emailPrefilled.enabled = true;
            // The terms toggle is unticked on every Reset, so each new attempt has to accept the
            // terms again.
            termsToggle.isOn = false;
            SetDefaultAvatar();
        }

        /// <summary>
        /// disable user input and start waiting animation
        /// </summary>
        public override void StartWaiting()
        {
            base.StartWaiting();

            // The toggle is locked as well, so the accepted-terms value cannot change while a
            // request runs.
            mailField.enabled = false;
            passField.enabled = false;
            repeatePassField.enabled = false;
            termsToggle.enabled = false;
        }

        /// <summary>
        /// enable user input and stop waiting animation
        /// </summary>
        public override void StopWaiting()
        {
            base.StopWaiting();

            mailField.enabled = true;
            passField.enabled = true;
            repeatePassField.enabled = true;
            termsToggle.enabled = true;
        }
        #endregion

        #region ISignUpWithEmailDialogView Members
        public void SetDefaultAvatar()
        {

        }

        /// <summary>
        /// True points the static ImagePickerListener at the avatar object, calls SetAlphaZero and
        /// shows the ChangeAvatar.INSTANCE panel; false only hides that panel.
        /// </summary>
        public void SetTakePhotoPopupActive(bool isActive)
        {
            if (isActive)
            {
                ImagePickerListener.SetSpriteObject(avatar.gameObject);
                ImagePickerListener.SetAlphaZero();
                ChangeAvatar.INSTANCE.Show(false);
            }
            else
            {
                ChangeAvatar.INSTANCE.Hide();
            }
        }

        public string GetEmail()
        {
            return mailField.text.Trim();
        }

        public string GetPass()
        {
            // Both password getters return the text as typed, so spaces count when the presenter
            // compares the two.
            return passField.text;
        }

        public string GetRepeatePass()
        {
            return repeatePassField.text;
        }

        public void SetEmailError(string text)
        {
            mailError.text = text;
        }

        public void SetPassError(string text)
        {
            passError.text = text;
        }

        /// <summary>
        /// Clears only the password error and leaves the email error as it is.
        /// </summary>
        void CleareRepeatePassErrors()
        {
            SetPassError(string.Empty);
        }

        /// <summary>
        /// The presenter is asked each time the repeat field is selected; on false, the current
        /// password error stays shown.
        /// </summary>
        void RepeatePassErrorsSelect()
        {
            if (presenter.RepeatePassShouldClearErrors())
            {
                SetPassError(string.Empty);
            }
        }
        #endregion
    }
}
