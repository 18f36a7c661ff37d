/*
 * Shows the super pot's balance, animated toward each new value, next to a pot amount that updates
 * at once. updateBalances takes the balance from a server balance message, and setChildsAlpha
 * fades the background and both labels while keeping their colours.
 */
using System;
using DG.Tweening;
using games.renranex.common.cmd;
using com.selmeren.client;
using com.selmeren.client.gui;
using com.selmeren.client.sound;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace games.renranex.client.panels.partymode
{
    public class YASuperPotBox : YASomeBox
    {
        [SerializeField] Image background;
        
        [SerializeField] TextMeshProUGUI pot, balanceLabel;

        long balance;

        int potValue;

        public void Init()
        {
         
        }

        public int Balance
        {
            get
            {
                return (int)balance;
            }
            set
            {
              
                // Tweens the stored balance from its current value to the new one over 0.3 seconds
                // and reformats the label on every step. While a tween runs, the getter returns
                // the in-between value.
                DOTween.To(() => balance
                    , x => balance = x
                    , value
                    , 0.3f)
                    .OnUpdate(() => { balanceLabel.text = UIUtils.moneyToString(balance); });
            }


        }

        public int Pot
        {
            get
            {
              
                return potValue;
            }
            set
            {
                // Unlike Balance, the pot value and its label change immediately.
                potValue = value;
                pot.text = UIUtils.moneyToString(value);
               
            }
        }



        public void updateBalances(SYAUpdateBalancesMsg updateBalances)
        {
            Balance = (int)updateBalances.balanceSuperPot;
        }


        protected override void setChildsAlpha(float a)
        {
            pot.color = new Color(pot.color.r, pot.color.g, pot.color.b, a);
            balanceLabel.color = new Color(balanceLabel.color.r, balanceLabel.color.g, balanceLabel.color.b, a);
            background.color = new Color(background.color.r, background.color.g, background.color.b, a);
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
