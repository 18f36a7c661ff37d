/*
 * Confirms buying cards for a round. Create loads the prefab, fills fixed labels with placeholders
 * and wires the buttons. Accept plays a sound, hides the dialog and queues a BUY_CARDS message to
 * the client. Cancel only hides the dialog. setRoundPrice stores the price, and prepareToShow
 * recomputes the balance lines from the player's current balance and that price.
 */
using com.selmeren.client;
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using games.renranex.common;
using TMPro;
using UnityEngine;

namespace games.renranex.client.panels.partymode
{
    public sealed class YABuyCardsDialog : InternalDialog3D
    {
        [SerializeField] private UnityEngine.UI.Button acceptBtn;
        [SerializeField] private TextMeshProUGUI acceptBtnText;

        [SerializeField] private UnityEngine.UI.Button cancelBtn;
        [SerializeField] private TextMeshProUGUI cancelBtnText;
        [SerializeField] private TextMeshProUGUI title;

        [SerializeField] private TextMeshProUGUI balance;
        [SerializeField] private TextMeshProUGUI currentBalance;
        [SerializeField] private TextMeshProUGUI dialogJoinPrice;
        [SerializeField] private TextMeshProUGUI newBalanceText;
        [SerializeField] private TextMeshProUGUI balanceNew;
        [SerializeField] private TextMeshProUGUI price;

        /// <summary>
        /// Round price in money units. It stays 0 until setRoundPrice is called, so prepareToShow
        /// then shows no cost.
        /// </summary>
        private long priceVal;

        public static YABuyCardsDialog Create()
        {
            YABuyCardsDialog view = Env.GetPrefab2("PartyMode/YABuyCardsDialog").GetComponent<YABuyCardsDialog>();
            view.title.text = Env.GetString("LB_BUY_CARDS_DIALOG_TEXT");
            view.currentBalance.text = Env.GetString(DefaultKeySet.LB_CURRENT_BALANCE);
            view.balance.text = "0";
            view.dialogJoinPrice.text = Env.GetString(DefaultKeySet.LB_TRANSACTION_DIALOG_JOIN_PRICE);
            view.price.text = "0";
            view.newBalanceText.text = Env.GetString(DefaultKeySet.LB_NEW_BALANCE);
            view.balanceNew.text = "0";

            RectTransform rtr = view.GetComponent<RectTransform>();
            // Moves the dialog to z = -100 while keeping its x and y.
            rtr.anchoredPosition3D = new Vector3(rtr.anchoredPosition3D.x, rtr.anchoredPosition3D.y, -100f);

            view.acceptBtnText.text = Env.GetString(DefaultKeySet.LB_ACCEPT);
            view.acceptBtn.onClick.AddListener(delegate
            {
                Env.GetAudioSystem().play("buy_cards", 1f);
                Env.HideDialog(view);
                // The dialog hides before the message is queued. No result is waited for here.
                Env.GetClient().addMsg(YAProtocol.BUY_CARDS);
            });

            view.cancelBtnText.text = Env.GetString(DefaultKeySet.LB_CANCEL);
            view.cancelBtn.onClick.AddListener(delegate { Env.HideDialog(view); });


            return view;
        }

        public override void prepareToShow()
        {
            // Example: a balance of 500 and a price of 800 give a new balance of -300, shown in
            // red with the accept button hidden. An equal balance and price give 0, shown in black
            // with accept available.
            long myBalance = Env.GetMe().getBalance();
            balance.text = UIUtils.moneyToStringC(myBalance);
            price.text = UIUtils.moneyToStringC(priceVal);
            balanceNew.text = UIUtils.moneyToStringC(myBalance - priceVal);
            balanceNew.color = myBalance - priceVal >= 0 ? Color.black : Color.red;
            acceptBtn.gameObject.SetActive(myBalance - priceVal >= 0);
        }

        public void setRoundPrice(long price)
        {
            // Also updates the visible price immediately, without waiting for prepareToShow.
            priceVal = price;
            this.price.text = UIUtils.moneyToStringC(price);
        }
    }
}
