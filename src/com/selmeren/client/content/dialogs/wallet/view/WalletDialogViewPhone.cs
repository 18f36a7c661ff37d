/*
 * Runs the phone wallet dialog, with two tabs: one for coin (credit) packs and one for VIP
 * memberships. Create loads the prefab, and Init must run next, because it stores the presenter
 * and wires the buttons. Product data arrives through SelmeRenProductAvaliable, which builds one
 * item per product and sorts it into the right container. ProductsUpdatedByStore later refreshes
 * those same items in place. SetActiveDialog is the single switch for which tab is shown; the
 * headline, button art, scroll position and balance text all follow from it.
 */
using System.Collections.Generic;
using com.selmeren.billing;
using com.selmeren.client.content.dialogs.wallet.model;
using com.selmeren.client.data;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.dialogs.wallet.view
{
    public class WalletDialogViewPhone : InternalDialog3D, IWalletDialogView
    {
        [SerializeField] private Button moneyButton;
        [SerializeField] private Button vipButton;
        [SerializeField] private Button closeButton;
        [SerializeField] private Button infoButton;
        [SerializeField] private Image moneyButtonNormal;
        [SerializeField] private Image moneyButtonPressed;
        [SerializeField] private Image vipButtonNormal;
        [SerializeField] private Image vipButtonPressed;
        [SerializeField] private RectTransform moneyContainer;
        [SerializeField] private RectTransform vipContainer;
        [SerializeField] private GameObject coinsGameObject;
        [SerializeField] private GameObject vipGameObject;
        [SerializeField] private TextMeshProUGUI moneyButtonText;
        [SerializeField] private TextMeshProUGUI vipButtonText;
        [SerializeField] private TextMeshProUGUI headlineText;
        [SerializeField] private TextMeshProUGUI currentBalanceText;
        [SerializeField] private GameObject vipComingSoon;

        /// <summary>
        /// Holds every item built by SelmeRenProductAvaliable, so that store price updates can find
        /// and re-initialise them.
        /// </summary>
        private readonly List<ShopItemViewPhone> _productsList = new List<ShopItemViewPhone>();
        private WalletDialog presenter;
        private bool outOfMoney;
        private WalletDialog.dialogs activeDialog;

        public WalletDialog.dialogs ActiveDialog {
            get {
                return activeDialog;
            }
        }

        /// <summary>
        /// Only fetches the component from the prefab; Init must still be called before any button
        /// works.
        /// </summary>
        public static WalletDialogViewPhone Create()
        {
            var obj = Env.GetPrefab2("PaymentDialog/PaymentDialog", false).GetComponent<WalletDialogViewPhone>();
            return obj;
        }

        public void Init(WalletDialog presenter)
        {
            this.presenter = presenter;
            // Each tab button switches tabs first and then reports the screen to the tracker, so
            // the report follows the switch.
            moneyButton.onClick.AddListener(() =>
            {
                SetActiveDialog(WalletDialog.dialogs.COINS);
                TrackerAWS.SwitchScreen(EvtLoc.SHOP, presenter.GetCurrentTabForTracker());
            });
            vipButton.onClick.AddListener(() =>
            {
                SetActiveDialog(WalletDialog.dialogs.MEMBERSHIP);      
                TrackerAWS.SwitchScreen(EvtLoc.SHOP, presenter.GetCurrentTabForTracker());
            });
            closeButton.onClick.AddListener(() =>
            {
                presenter.Hide();
                TrackerAWS.ShopEvent(Evt.CLOSE, presenter.GetCurrentTabForTracker());
            });
            infoButton.onClick.AddListener(presenter.ShowVipInfoDialog);

            moneyButtonText.text = Env.GetString(DefaultKeySet.LB_CREDITS);
            vipButtonText.text = Env.GetString(DefaultKeySet.LB_MEMBERSHIP);

            // Opens on the coins tab and sets the balance text.
            SetActiveDialog(WalletDialog.dialogs.COINS);
        }

        public override bool CanHideByHotKey()
        {
            return true;
        }

        /// <summary>
        /// Credits go to the money container, and VIP or SuperVIP go to the VIP container. A
        /// product of any other type is still created and stored, but it is not placed under either
        /// container.
        /// </summary>
        public void SelmeRenProductAvaliable(Dictionary<string, SelmeRenProduct> products)
        {
            foreach (var productId in products.Keys)
            {
                var product = products[productId];
                Debug.Log(string.Format("Create product from GP product ID:{0}", productId));
                var item = ShopItemViewPhone.Create(presenter, product);
                if (product.Type == GamePoinPurchaseType.Credits)
                {
                    item.RectTransform.SetParent(moneyContainer, false);
                }
                if (product.Type == GamePoinPurchaseType.VIP || product.Type == GamePoinPurchaseType.SuperVIP)
                {
                    // The first VIP product hides the "coming soon" placeholder; later ones find
                    // it already inactive.
                    if (vipComingSoon != null && vipComingSoon.activeSelf)
                    {
                        vipComingSoon.SetActive(false);
                    }
                    item.RectTransform.SetParent(vipContainer, false);
                }
                _productsList.Add(item);
            }
        }

        public void ProductsUpdatedByStore(Dictionary<string, SelmeRenProduct> products)
        {
            Debug.Log("Product Price Updated");
            foreach (var productId in products.Keys)
            {
                Debug.Log("Product id " + productId + " price " + products[productId].PriceText);
            }
            // This only refreshes items that already exist. Products that were never created
            // through SelmeRenProductAvaliable are ignored here.
            foreach (var item in _productsList)
            {
                if (products.ContainsKey(item.ProductId))
                {
                    // Items are matched by ProductId, and Init is called again with the new
                    // product data, such as a new price text.
                    item.Init(products[item.ProductId]);
                }
            }
        }      

        public void SetActiveDialog(WalletDialog.dialogs dialog)
        {
            // The tab-dependent visuals change only when the tab actually changes. The scroll
            // reset and the balance refresh below run on every call, even when the same tab is
            // selected again.
            if (activeDialog != dialog)
            {
                activeDialog = dialog;
                UpdateButtonsState();
                UpdateHeadlineText();
                coinsGameObject.SetActive(dialog == WalletDialog.dialogs.COINS);
                vipGameObject.SetActive(dialog == WalletDialog.dialogs.MEMBERSHIP);
            }
            if (coinsGameObject.IsVisible())
            {
                // A normalized position of 1 scrolls the list back to the top.
                coinsGameObject.GetComponent<ScrollRect>().verticalNormalizedPosition = 1f;
            }
            else if (vipGameObject.IsVisible())
            {
                vipGameObject.GetComponent<ScrollRect>().verticalNormalizedPosition = 1f;
            }
            currentBalanceText.text = UIUtils.moneyToString(Env.GetMe().getBalance());
        }

        /// <summary>
        /// Only the coins headline reads this flag, so on the membership tab the call has no
        /// visible effect until the user switches back.
        /// </summary>
        public void SetOutOfMoney(bool outOfMoney)
        {
            this.outOfMoney = outOfMoney;
            UpdateHeadlineText();
        }

        public void AndroidInAppPurchaseResult(bool success, string errorMessage)
        {

        }

        public void UpdateButtonsState()
        {
            // The pressed image marks the active tab and the normal image marks the other one. An
            // enum value other than these two leaves all four images as they are.
            switch (activeDialog)
            {
                case WalletDialog.dialogs.MEMBERSHIP:
                    moneyButtonNormal.SetVisible(true);
                    moneyButtonPressed.SetVisible(false);
                    vipButtonNormal.SetVisible(false);
                    vipButtonPressed.SetVisible(true);
                    break;
                case WalletDialog.dialogs.COINS:
                    moneyButtonNormal.SetVisible(false);
                    moneyButtonPressed.SetVisible(true);
                    vipButtonNormal.SetVisible(true);
                    vipButtonPressed.SetVisible(false);
                    break;
            }
        }

        private void UpdateHeadlineText()
        {
            switch (activeDialog)
            {
                case WalletDialog.dialogs.COINS:
                    // For example, with outOfMoney set to true the coins tab shows the
                    // out-of-coins headline instead of the get-coins one.
                    headlineText.text = !outOfMoney ? Env.GetString(DefaultKeySet.LB_GET_COINS) : Env.GetString(DefaultKeySet.LB_OUT_OF_COINS);
                    break;
                case WalletDialog.dialogs.MEMBERSHIP:
                    headlineText.text = Env.GetString(DefaultKeySet.LB_BECOME_A_VIP);
                    break;
            }
        }

        /// <summary>
        /// Items added here go under the money container but are not put in _productsList, so
        /// ProductsUpdatedByStore never refreshes them.
        /// </summary>
        public void AddShopItem(RectTransform item)
        {
            item.SetParent(moneyContainer, false);
        }

        public override bool IsFullScreen()
        {
            // The dialog counts as full screen only in portrait orientation.
            return Env.GetClient().IsPortrait;
        }
    }
}
