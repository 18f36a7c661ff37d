/*
 * Phone dialog asking the user to personalize the account. Init fills the title, description,
 * button labels and the "or" separator with localized text. It then wires the close, Facebook and
 * second buttons to the PersonalizeInfoDialog presenter. Create takes the view from its prefab,
 * activates it and stores the presenter, which the listeners read only when clicked.
 */
using com.selmeren.client.data;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace com.selmeren.client.content.dialogs.guest.view
{
    public class PersonalizeInfoDialogViewPhone : AbstractLoginDialogViewPhone
    {
        [SerializeField]
        private TextMeshProUGUI title;

        [SerializeField]
        private Text description;

        [SerializeField]
        private Text or;

        [SerializeField]
        private Text fbButtonText;

        [SerializeField]
        private Text gpButtonText;

        [SerializeField]
        private Button fbButton;

        [SerializeField]
        private Button gpButton;

        [SerializeField]
        private Button closeButton;


        /// <summary>
        /// Set through Create or SetPresenter, and read by every listener when it fires.
        /// </summary>
        private PersonalizeInfoDialog presenter;



        /// <summary>
        /// create instance of view.
        /// </summary>
        public static PersonalizeInfoDialogViewPhone Create(PersonalizeInfoDialog presenter)
        {
            PersonalizeInfoDialogViewPhone View = Env.GetPrefab2("LoginScreen/PersonalizeInfoDialog").GetComponent<PersonalizeInfoDialogViewPhone>();
            View.gameObject.SetActive(true);
            View.SetPresenter(presenter);
            return View;
        }

        public void SetPresenter(PersonalizeInfoDialog presenter)
        {
            this.presenter = presenter;
        }


        public override void Init()
        {
            base.Init();

            // AddListener appends, so running Init twice would make each click call the presenter
            // twice.
            closeButton.onClick.AddListener(() => { presenter.Close(); });

            title.text = Env.GetString(DefaultKeySet.LB_PERSONALIZE_YOUR_ACCOUNT);
            description.text = Env.GetString(DefaultKeySet.LB_PERSONALIZE_YOUR_ACCOUNT_TEXT);
            fbButtonText.text = Env.GetString(DefaultKeySet.LB_LOGIN_WITH_FACEBOOK);
            fbButton.onClick.AddListener(() => { presenter.LoginWithFacebook(); });
            gpButtonText.text = Env.GetString(DefaultKeySet.LB_SIGN_UP_WITH_EMAIL);
            // This button's label is LB_SIGN_UP_WITH_EMAIL, yet it calls LoginWithSelmeRen.
            gpButton.onClick.AddListener(() => { presenter.LoginWithSelmeRen(); });
            // The separator text is set last; it has no listener and only shows the localized
            // LB_OR string.
            or.text = Env.GetString(DefaultKeySet.LB_OR);
        }
    }
}
