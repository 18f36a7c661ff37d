/*
 * Builds one purchasable product row in the wallet shop from a prefab. It fills in the price,
 * label, icon and badges, and sends buy-button clicks to the WalletDialog's OnProductClick with
 * the row's product id. The product overloads of Create and Init only unpack the product into the
 * explicit-argument Init, which does all the work. Both Create overloads set the presenter before
 * Init, so it is in place before any click.
 */
using System;
using com.selmeren.billing;
using com.selmeren.client.content.dialogs.wallet;
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace com.selmeren.client.content.dialogs.wallet.view
{
    public class ShopItemViewPhone : RectTransformPanel
    {

        [SerializeField]
        private Button buyButton;
        [SerializeField]
        private TextMeshProUGUI buyButtonText;
        [SerializeField]
        private MultiImage itemIcons;
        [SerializeField]
        private TextMeshProUGUI textLabel;
        [SerializeField]
        private GameObject iconBonus;
        [SerializeField] 
        private GameObject iconBestDeal;
        [SerializeField] 
        private GameObject iconMostPopular;
        [SerializeField]
        private TextMeshProUGUI bonusText;
        [SerializeField]
        private TextMeshProUGUI bestDealText;
        [SerializeField]
        private TextMeshProUGUI mostPopularText;

        private WalletDialog _presenter;
        /// <summary>
        /// Public so callers can read which store product the row buys; the click handler reads it
        /// too.
        /// </summary>
        public string ProductId;
        
        /// <summary>
        /// Sprite indexes into the item's MultiImage: 4 for coins without a valid image id, 10 for
        /// VIP and 11 for SuperVIP.
        /// </summary>
        private const int ICON_DEFAULT = 4;
        private const int ICON_VIP = 10;
        private const int ICON_SVIP = 11;

        public static ShopItemViewPhone Create(WalletDialog presenter, string productId, BrivoTraPurchaseType type, string text,
            string pricetext, bool bestDeal, bool mostPopular, int bonus, int iconCoinsType)
        {
            GameObject prefab = Env.GetPrefab2("PaymentDialog/ShopItem", false);
            ShopItemViewPhone shopItem = prefab.GetComponent<ShopItemViewPhone>();
            shopItem.SetPresenter(presenter);
            shopItem.Init(productId, type, text, pricetext, bestDeal, mostPopular, bonus, iconCoinsType);
            shopItem.gameObject.SetActive(true);
            return shopItem;
        }

        public static ShopItemViewPhone Create(WalletDialog presenter, SelmeRenProduct product)
        {
            GameObject prefab = Env.GetPrefab2("PaymentDialog/ShopItem", false);
            ShopItemViewPhone shopItem = prefab.GetComponent<ShopItemViewPhone>();
            shopItem.SetPresenter(presenter);
            shopItem.Init(product);
            shopItem.gameObject.SetActive(true);
            return shopItem;
        }

        public void Init(SelmeRenProduct product)
        {
            Init(product.ProductId, 
                (BrivoTraPurchaseType) product.Type, 
                product.Text, 
                product.PriceText, 
                product.BestDeal, 
                product.MostPopular,
                product.Bonus,
                product.ProductImageId);
        }
        
        public void Init(string productId, BrivoTraPurchaseType type, string text,
            string pricetext, bool bestDeal, bool mostPopular, int bonus, int iconCoinsType)
        {
            ProductId = productId;
            
            // Listeners are cleared first, so a re-initialized row fires only one purchase per
            // click. The lambda reads ProductId at click time.
            buyButton.onClick.RemoveAllListeners();

            buyButton.onClick.AddListener(() =>
            {
                _presenter.OnProductClick(ProductId);
            });
            
            // Best deal takes the badge when both flags are set; with neither flag, both badge
            // objects stay as the prefab had them.
            if (bestDeal)
            {
                iconBestDeal.SetActive(true);
                bestDealText.text = Env.GetString(DefaultKeySet.LB_BEST_DEAL);
            }
            else if (mostPopular)
            {
                iconMostPopular.SetActive(true);
                mostPopularText.text = Env.GetString(DefaultKeySet.LB_MOST_POPULAR);
            }

            if (bonus > 0)
            {
                iconBonus.SetActive(true);
                bonusText.text = "+" + bonus + "%";

                RectTransform bonusRectTransform = iconBonus.GetComponent<RectTransform>();
                // Smaller bonuses get a smaller badge: 50 to 74 scales it to 90 percent, below 50
                // to 80 percent, and 75 or more keeps the prefab size. For example, a bonus of 60
                // shows "+60%" at 0.9 size.
                if (bonus < 75 && bonus >= 50)
                {
                    bonusRectTransform.sizeDelta = new Vector2(
                        bonusRectTransform.sizeDelta.x * 0.9f, bonusRectTransform.sizeDelta.y * 0.9f);
                }
                else if (bonus < 50)
                {
                    bonusRectTransform.sizeDelta = new Vector2(
                        bonusRectTransform.sizeDelta.x * 0.8f, bonusRectTransform.sizeDelta.y * 0.8f);
                }
            }

            switch (type)
            {
                case BrivoTraPurchaseType.Coins:
                    // A negative image id falls back to the default coin sprite; other purchase
                    // types not listed keep the prefab's sprite.
                    itemIcons.SetSpriteIndex((iconCoinsType < 0) ? ICON_DEFAULT : iconCoinsType);
                    break;
                case BrivoTraPurchaseType.VIP:
                    itemIcons.SetSpriteIndex(ICON_VIP);
                    break;
                case BrivoTraPurchaseType.SuperVIP:
                    itemIcons.SetSpriteIndex(ICON_SVIP);
                    break;
            }

            textLabel.text = text;
            buyButtonText.text = pricetext;

            // Runs even when bestDeal took the badge, so a row with both flags shows the best-deal
            // icon and the most-popular text.
            if (mostPopular)
            {
                mostPopularText.text = Env.GetString(DefaultKeySet.LB_MOST_POPULAR);
                mostPopularText.gameObject.SetActive(true);
            }
        }

        public void SetPresenter(WalletDialog presenter)
        {
            _presenter = presenter;
        }
    }
}
