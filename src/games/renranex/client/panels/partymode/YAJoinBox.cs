/*
 * Drives a fading join panel that shows the round's entry price and a start button. A click on the
 * button hands off to the YABuyCardsPart given to Init. Init must run first, since it stores that
 * part and wires the button. setRoundPrice can update the price at any time, and setChildsAlpha
 * applies one alpha to every visible element while keeping their colours.
 */
using System;
using DG.Tweening;
using games.renranex.client.engine;
using games.renranex.common.cmd;
using com.selmeren.client;
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.client.sound;
using com.selmeren.nio;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Array = System.Array;

namespace games.renranex.client.panels.partymode
{
    public class YAJoinBox : YASomeBox
    {
        [SerializeField] TextMeshProUGUI joinPriceText, price;
        [SerializeField] Image background;
        [SerializeField] Button button;
        [SerializeField] TextMeshProUGUI buttonText;

        bool buyButtonVis;

        YABuyCardsPart buyCards;
        long priceVal;

        /// <summary>
        /// Until setRoundPrice has run, priceVal is still 0, so the price label starts out showing
        /// zero. Each call adds one more click listener, and a single press fires all of them.
        /// </summary>
        public void Init(YABuyCardsPart buyCards)
        {
            this.buyCards = buyCards;
            joinPriceText.text = Env.GetString("LB_PRICE_TO_JOIN");
            price.text = UIUtils.moneyToStringC(priceVal);
            buttonText.text = Env.GetString(DefaultKeySet.LB_START_GAME);
            button.onClick.AddListener(butButtonPress);
        }

        public void setRoundPrice(long price)
        {
            priceVal = price;
            this.price.text = UIUtils.moneyToStringC(price);
        }

        public void showStartButton(bool vis)
        {
            buyButtonVis = vis;
            button.SetVisible(vis);

        }

        /// <summary>
        /// Rebuilds each colour from its own RGB and only the given alpha, so a fade changes
        /// transparency without touching the tints.
        /// </summary>
        protected override void setChildsAlpha(float a)
        {
            background.color = new Color(background.color.r, background.color.g, background.color.b, a);
            price.color = new Color(price.color.r, price.color.g, price.color.b, a);
            joinPriceText.color = new Color(joinPriceText.color.r, joinPriceText.color.g, joinPriceText.color.b, a);
            button.image.color = new Color(button.image.color.r, button.image.color.g, button.image.color.b, a);
            buttonText.color = new Color(buttonText.color.r, buttonText.color.g, buttonText.color.b, a);
        }

        void butButtonPress()
        {
            buyCards.OnBuyCardsButton();
        }
        void practiceButtonPress()
        {
            Env.GetClient().addMsg(new Msg(914));
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
