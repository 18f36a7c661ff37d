/*
 * Builds the home screen's buttons and wires each one to the presenter. Create makes the view and
 * calls Init, which sets localized labels and attaches the Normal, Triple, Party, menu and shop
 * handlers. Init also places a lock overlay as a child of the Triple and Party buttons. It leaves
 * Triple locked and Party open; the presenter's later SetTripleLocked and SetPartyLocked calls
 * replace that with the real state, each toggling the overlay and the button's interactable flag
 * together. SetRealGameNumber drives the notification badge.
 */
using com.selmeren.client;
using com.selmeren.client.content.screens.main.lobby.home;
using com.selmeren.util;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace games.renranex.client.panels
{
    public class YAHomeScreenView : HomeScreenView
    {
        // logo background
        [SerializeField] private RectTransform logo;
        // NORMAL
        [SerializeField] private Button normalBtn;
        // NORMAL
        [SerializeField] private Graphic normalRulesText;
        // TRIPLE
        [SerializeField] private Button tripleBnt;
        // TRIPLE
        [SerializeField] private Graphic tripleRulesText;
        // shows that game is locked
        [SerializeField] private Image tripleIcon;
        // PARTY
        [SerializeField] protected Button partyBtn;
        // PARTY
        [SerializeField] private Graphic partyRulesText;
        // shows that game is locked
        [SerializeField] private Image partyIcon;
        // settings menu button
        [SerializeField] private Button menuButton;
        // number label when we got running offline games
        [SerializeField] private TextMeshProUGUI notificationText;
        // notification marker when we got running offline games
        [SerializeField] private Image notificationImage;
        // opens cups MegaShop
        [SerializeField] private Button shopCupsBtn;
        // opens dice MegaShop
        [SerializeField] private Button shopDiceBtn;

        // Triple Locked game description
        private GameObject tripleLockScreen;
        // Party Locked game description
        protected GameObject partyLockScreen;

        public static YAHomeScreenView Create(YAHomeScreen presenter)
        {
            YAHomeScreenView view = (YAHomeScreenView)Create<YAHomeScreenView>();
            view.Init(presenter);
            return view;
        }

        public override void Init(HomeScreen presenter)
        {
            base.Init(presenter);

            // Init expects a YAHomeScreen; any other HomeScreen subclass fails this cast.
            YAHomeScreen actual = (YAHomeScreen)presenter;

            normalBtn.onClick.AddListener(actual.OnNormal);
            normalBtn.SetText(Env.GetString("LB_NORMAL_MODE"));
            normalRulesText.SetText(Env.GetString("LB_DEFAULT_RULES_DESC"));

            tripleBnt.onClick.AddListener(actual.OnTriple);
            tripleBnt.SetText(Env.GetString("LB_TRIPLE_MODE"));
            tripleRulesText.SetText(Env.GetString("LB_DEFAULT_RULES_TRIPPLE_DESC"));
            // description overlay for Triple button
            tripleLockScreen = CreateLock(tripleBnt.image, "LB_TRIPLE_GAME_LOCKED", tripleIcon);
            // Passing false keeps the overlay's local layout, so it sits relative to the button
            // rather than keeping its previous world position.
            tripleLockScreen.transform.SetParent(tripleBnt.transform, false);
            tripleLockScreen.SetActive(true);
            // This is only the initial state; it holds until the presenter's first player update
            // calls SetTripleLocked.
            tripleBnt.interactable = false;

            partyBtn.onClick.AddListener(actual.OnParty);
            partyBtn.SetText(Env.GetString("LB_PARTY_MODE"));
            partyRulesText.SetText(Env.GetString("LB_DEFAULT_RULES_PARTY_DESC"));
            // description overlay for Party button
            partyLockScreen = CreateLock(partyBtn.image, "LB_PARTY_GAME_LOCKED", partyIcon);
            partyLockScreen.transform.SetParent(partyBtn.transform, false);
            partyLockScreen.SetActive(false);
            partyBtn.interactable = true;

            menuButton.AddOnClickListenerSafe(presenter.OnShowMenu);

            // Shop buttons are optional in the prefab. Each one is shown and clickable only when
            // its config flag is true, and both flags default to false.
            if (shopCupsBtn != null)
            {
                shopCupsBtn.SetVisible(Env.GetBoolean("ENABLE_CUP_SHOP", false));
                shopCupsBtn.interactable = Env.GetBoolean("ENABLE_CUP_SHOP", false);
                shopCupsBtn.SetText(Env.GetString("LB_CUSTOMIZABLES"));
                shopCupsBtn.onClick.AddListener(actual.ShopCups);
            }

            if (shopDiceBtn != null)
            {
                shopDiceBtn.SetVisible(Env.GetBoolean("ENABLE_DICE_SHOP", false));
                shopDiceBtn.interactable = Env.GetBoolean("ENABLE_DICE_SHOP", false);
                shopDiceBtn.SetText(Env.GetString("LB_CUSTOMIZABLES_DICE"));
                shopDiceBtn.onClick.AddListener(actual.ShopDice);
            }
        }

        public void SetTripleLocked(bool b)
        {
            tripleLockScreen.SetActive(b);

            // The overlay and the button stay in opposite states: locked shows the overlay and
            // blocks clicks, unlocked hides it and allows them.
            tripleBnt.interactable = !b;
        }

        public virtual void SetPartyLocked(bool b, bool isAdmin)
        {
            partyLockScreen.SetActive(b);

            partyBtn.interactable = !b;
        }

        public virtual void SetRealGameNumber(int number)
        {
            if (notificationImage != null)
            {
                // The badge parts are optional. A count of 0 or less hides them, but the text
                // still receives the number, so a count of 0 leaves "0" behind the hidden label.
                notificationImage.SetVisible(number > 0);
            }

            if (notificationText != null)
            {
                notificationText.SetVisible(number > 0);
                notificationText.text = number.ToString();
            }
        }
    }
}
