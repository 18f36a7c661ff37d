/*
 * Shows one player's money and experience gains in a result row. Init stores the entry and sets
 * the starting text, and startGainAnimation later writes the formatted money gain. Init must run
 * first, because the later call reads the stored entry.
 */
using System;
using com.selmeren.client.content.screens.main.game.gameresult;
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;
using TMPro;
using UnityEngine;

namespace com.selmeren.client.content.screens.main.game.gameresult.view
{
    public class WinningsInfoPanel : RectTransformPanel
    {
        [SerializeField]
        TextMeshProUGUI gainMoneyLabel;

        [SerializeField]
        TextMeshProUGUI gainExpPanel;

        private readonly Action gainBonus;
        SRoundResult.Entry e;

        public void Init(bool money, SRoundResult.Entry e, bool mine, bool hasYourEntry, GameResultScreen gameResults)
        {
            this.e = e;

            // The money label starts at "0" only for money rounds with a positive gain; otherwise
            // it stays blank until startGainAnimation fills it.
            if (money && e.gainMoney > 0)
            {
                gainMoneyLabel.text = "0";
            }
            else
            {
                gainMoneyLabel.text = string.Empty;
            }

            gainExpPanel.text = !money ? "0" : Convert.ToString(e.gainExp) + Env.GetString(DefaultKeySet.LB_XP);
        }

        public void setSize(ResultsPanel.EntrySize size)
        {
        }

        public void startGainAnimation(int delay)
        {
            gainMoneyLabel.text = UIUtils.moneyToString(e.gainMoney, false);
        }
    }
}
