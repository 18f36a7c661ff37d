/*
 * Phone sign-in start screen with localized texts, Facebook login, a second login button, a
 * new-user link and a quit button. Login and new-user presses go to the SignInDialog presenter.
 * Quit is also bound to Escape and does not use the presenter. Instead it builds an OverlayPanel
 * that asks to confirm closing the app and carries the Protocol.MUI_CLOSE_APP message.
 */
using com.selmeren.client.gui.unity;
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio;
using com.selmeren.nio;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace com.selmeren.client.content.dialogs.guest.view
{
    public class SignInViewPhone : LoginScreenComponentViewPhone
    {
        [SerializeField]
        private Graphic description;

        [SerializeField]
        private Graphic fbButtonText;

        [SerializeField]
        private Graphic gpButtonText;

        [SerializeField]
        private Graphic newUserText;

        [SerializeField]
        private Button gpButton;

        [SerializeField]
        private Button fbButton;

        [SerializeField]
        private Button quitButton;


        /// <summary>
        /// Receives the login and new-user actions and is read when a listener fires.
        /// </summary>
        private SignInDialog presenter;


        /// <summary>
        /// create instance of view.
        /// </summary>
        public static SignInViewPhone Create(SignInDialog presenter)
        {
            SignInViewPhone View = Env.GetPrefab2("LoginScreen/SignInView").GetComponent<SignInViewPhone>();
            View.gameObject.SetActive(true);
            View.SetPresenter(presenter);
            return View;
        }

        public void SetPresenter(SignInDialog presenter)
        {
            this.presenter = presenter;
        }

        public override void Init()
        {
            base.Init();
            // Only this text passes through StripTagsCharArray; the other labels are set exactly
            // as Env.GetString returns them.
            description.SetText(Env.GetString(DefaultKeySet.LB_PLAY_WITH_FRIENDS).StripTagsCharArray());
            fbButtonText.SetText(Env.GetString(DefaultKeySet.LB_LOGIN_WITH_FACEBOOK));
            gpButtonText.SetText(Env.GetString(DefaultKeySet.LB_LOGIN_WITH_SELMEREN));
            newUserText.SetText(Env.GetString(DefaultKeySet.LB_I_NEW_USER));

            fbButton.onClick.AddListener(() => { presenter.LoginWithFacebook(); });
            gpButton.onClick.AddListener(() => { presenter.LoginWithSelmeRen(); });

            // With this binding, Escape presses the quit button, so it runs the same selection
            // check and overlay as a click.
            KeyBinder.AddHotKeyToButton(quitButton, KeyCode.Escape);
            quitButton.onClick.AddListener(() => {
                // The quit confirmation only opens when no UI element other than the quit button is
                // selected, so Escape while typing in a field does not offer to quit.
                if (EventSystem.current.currentSelectedGameObject == null
                    || EventSystem.current.currentSelectedGameObject == quitButton.gameObject)
                    new OverlayPanel(Env.GetString(DefaultKeySet.LB_CLOSE), Env.GetString(DefaultKeySet.LB_CONFIRM_CLOSE_APP),
                        new string[] { Env.GetString(DefaultKeySet.LB_OK), Env.GetString(DefaultKeySet.LB_NO) },
                        new Msg[] { Protocol.MUI_CLOSE_APP }, 310, new int[] { 1, 0 }).showPanel(false);
            });

            // The new-user text needs a Button component on the same object; if GetComponent
            // returns null, this line throws.
            newUserText.GetComponent<Button>().onClick.AddListener(() => { presenter.NewUser(); });
        }
    }
}
