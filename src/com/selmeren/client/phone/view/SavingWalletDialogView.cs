/*
 * Shows a savings dialog whose scrollbar splits coins between the in-game balance and the savings
 * balance. Create loads the "SavingWalletDialog" prefab, sets the localized titles, places it
 * under the object named "Main Canvas" and wires the scrollbar and buttons. Each scrollbar change
 * goes to the presenter, which computes the split. The presenter writes the amounts back through
 * SetValuesText and the position through SetScrollValue.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

using com.selmeren.client;
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.util;

namespace com.selmeren.client.phone.view
{
    public class SavingWalletDialogView : InternalDialog3D
    {
        [SerializeField] Scrollbar coinScroll;
        [SerializeField] TextMeshProUGUI totalBalance;
        [SerializeField] TextMeshProUGUI ingameCoins;
        [SerializeField] TextMeshProUGUI savingCoins;

        [SerializeField] TextMeshProUGUI dialogTitle;
        [SerializeField] TextMeshProUGUI savingCoinsTitle;
        [SerializeField] TextMeshProUGUI imgameCoinsTitle;
        [SerializeField] TextMeshProUGUI totalBalanceTitle;
        
        [SerializeField] Button closeButton;
        [SerializeField] Button confirmButton;

        private SavingWalletDialog presenter;
        private static GameObject prefab;
        /// <summary>
        /// Set only by ForceShow and cleared only by OnClose, so hiding the dialog by another route
        /// leaves it true.
        /// </summary>
        private bool active = false;

        System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo { CurrencyNegativePattern = 3, CurrencyGroupSeparator = ".", CurrencyDecimalDigits = 0, CurrencyDecimalSeparator = ","};

        public static SavingWalletDialogView Create(SavingWalletDialog presenter)
        {
            prefab = Env.GetPrefab2("SavingWalletDialog", false).gameObject;

            var view = prefab.GetComponent<SavingWalletDialogView>();

            view.dialogTitle.text = Env.GetString(DefaultKeySet.LB_SAVINGS);
            view.savingCoinsTitle.text = Env.GetString(DefaultKeySet.LB_SAVINGS_COINS);
            view.imgameCoinsTitle.text = Env.GetString(DefaultKeySet.LB_INGAME_COINS);
            view.totalBalanceTitle.text = Env.GetString(DefaultKeySet.LB_TOTAL_COINS);

            // Passing false keeps the prefab's local layout rather than its world position. This
            // throws if no object named "Main Canvas" with a Canvas exists.
            prefab.transform.SetParent(GameObject.Find("Main Canvas").GetComponent<Canvas>().transform, false);
            
            // A Unity Scrollbar value lies from 0 to 1, so the presenter gets a fraction such as
            // 0.25 rather than a coin amount.
            view.coinScroll.onValueChanged.AddListener((cs) => view.OnScrollValueChanged(view.coinScroll.value));

            // Close passes false and confirm passes true, which tells the presenter whether to
            // apply the chosen split.
            view.closeButton.onClick.AddListener(() => { view.OnClose(false); });
            view.confirmButton.onClick.AddListener(() => { view.OnClose(true); });

            view.confirmButton.SetText(Env.GetString(DefaultKeySet.LB_CONFIRM));

            view.presenter = presenter;
            return view;
        }

        public override bool CanHideByHotKey()
        {
            return true;
        }

        void OnScrollValueChanged(float value)
        {
            presenter.CalculateSavingValues(value);
        }
        
        void OnClose(bool applyChanges)
        {
            active = false;
            presenter.OnClose(applyChanges);
        }

        public void SetScrollValue(float newValue)
        {
            // Setting the value through the property raises onValueChanged, so the presenter
            // recalculates as if the user had dragged the scrollbar.
            this.coinScroll.value = newValue;
        }

        public void ForceShow()
        {
            active = true;
            base.ForceShow();
        }

        public bool IsActive()
        {
            return active;
        }

        public void SetValuesText(long totalValue, long coinsValue, long savingsValue)
        {
            this.totalBalance.text = UIUtils.moneyToString(totalValue, false);
            this.ingameCoins.text = UIUtils.moneyToString(coinsValue, false);
            // All three amounts use the same money formatting with false as its second argument.
            this.savingCoins.text = UIUtils.moneyToString(savingsValue, false);
        }
    }
}
