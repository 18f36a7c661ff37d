/*
 * Phone login form. It hands the trimmed user name and the raw password to its LoginDialog
 * presenter and forwards the back, login and forgot-password presses to it. Init wires the
 * listeners, binds Escape to back and ends with Reset, which clears the password and the error but
 * keeps the user name. Show also clears the user name, so each showing starts with all fields
 * empty. StartWaiting and StopWaiting disable and re-enable both fields around a login request.
 */
using com.selmeren.client.gui.unity;
using com.selmeren.client.data;
using com.selmeren.client.gui.scripts;
using com.selmeren.util;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace com.selmeren.client.content.dialogs.guest.view
{
    public class LoginViewPhone : LoginScreenComponentViewPhone, IAbstractLoginDialogView, ILoginView
    {
        [SerializeField]
        private TextMeshProUGUI title;

        [SerializeField]
        private Text error;

        [SerializeField]
        private InputField login;

        [SerializeField]
        private Text loginText;

        [SerializeField]
        private InputField pass;

        [SerializeField]
        private Text passText;

        [SerializeField]
        private Button back;

        [SerializeField]
        TextMeshProUGUI backLabel;

        [SerializeField]
        private Button play;

        [SerializeField]
        private TextMeshProUGUI playLabel;

        [SerializeField]
        private Text forgotPass;

        [SerializeField]
        private Text namePrefilled;

        [SerializeField]
        private Text passPrefilled;

        /// <summary>
        /// Target of every listener; the lambdas read it when clicked, not when added.
        /// </summary>
        private LoginDialog presenter;


        /// <summary>
        /// create instance of view.
        /// </summary>
        public static LoginViewPhone Create(LoginDialog presenter)
        {
            LoginViewPhone View = Env.GetPrefab2("LoginScreen/LoginView").GetComponent<LoginViewPhone>();
            View.gameObject.SetActive(true);
            View.SetPresenter(presenter);
            return View;
        }

        public void SetPresenter(LoginDialog presenter)
        {
            this.presenter = presenter;
        }


        public override void Init()
        {
            base.Init();

            namePrefilled.text = Env.GetString(DefaultKeySet.LB_ENTER_YOUR_USERNAME);
            passPrefilled.text = Env.GetString(DefaultKeySet.LB_ENTER_YOUR_PASSWORD);
            title.text = Env.GetString(DefaultKeySet.LB_LOGIN_WITH_SELMEREN_ACCOUNT);

            back.onClick.AddListener(() => { presenter.Back(); });
            // Escape triggers the same Back call as a click on the button.
            KeyBinder.AddHotKeyToButton(back, KeyCode.Escape);
            backLabel.text = Env.GetString(DefaultKeySet.LB_BACK);
            playLabel.text = Env.GetString(DefaultKeySet.LB_LOGIN);
            play.onClick.AddListener(() => { presenter.Login(); });

            forgotPass.text = Env.GetString(DefaultKeySet.LB_FORGOT_PASS);
            forgotPass.GetComponent<Button>().onClick.AddListener(() => { presenter.ForgotPass(); });

            // The Password input type masks the characters the user enters.
            pass.inputType = InputField.InputType.Password;

            // The login check trims and the password check below does not. A password of only
            // spaces therefore keeps its hint hidden, while a login of only spaces brings its hint
            // back.
            ActionOnDeselect onDeselect1 = login.gameObject.AddComponent<ActionOnDeselect>();
            onDeselect1.action += () => {
                if (string.IsNullOrEmpty(login.text.Trim())) namePrefilled.enabled = true;
            };
            ActionOnDeselect onDeselect2 = pass.gameObject.AddComponent<ActionOnDeselect>();
            onDeselect2.action += () => {
                if (string.IsNullOrEmpty(pass.text)) passPrefilled.enabled = true;
            };

            Reset();
        }


        #region ILoginView Members
        public string GetUserName()
        {
            return login.text.Trim();
        }

        public string GetPass()
        {
            // Returned untrimmed, so leading or trailing spaces reach the presenter exactly as
            // typed.
            return pass.text;
        }

        public void SetError(string text)
        {
            error.text = text;
        }
        #endregion

        #region IAbstractLoginDialogView Members
        public override void Reset()
        {
            base.Reset();

            // The login field is left untouched here, so a Reset after a failed login keeps the
            // typed name and empties only the password.
            pass.text = string.Empty;
            passPrefilled.enabled = true;
            SetError(string.Empty);
        }

        /// <summary>
        /// Clears the user name and shows its hint; only Show calls it.
        /// </summary>
        void resetLoginField()
        {
            login.text = string.Empty;
            namePrefilled.enabled = true;
        }
        /// <summary>
        /// disable user input and start waiting animation
        /// </summary>
        public override void StartWaiting()
        {
            base.StartWaiting();

            // Disabling the InputField components blocks editing until StopWaiting enables them
            // again.
            login.enabled = false;
            pass.enabled = false;


        }

        /// <summary>
        /// enable user input and stop waiting animation
        /// </summary>
        public override void StopWaiting()
        {
            base.StopWaiting();

            login.enabled = true;
            pass.enabled = true;

        }

        public override void Show()
        {
            base.Show();
            // Reset runs first and resetLoginField second, so the view appears with both fields
            // and the error empty.
            Reset();
            resetLoginField();
        }
        #endregion
    }
}
