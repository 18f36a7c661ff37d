/*
 * Quick-start dialog: a bet panel built from a price list and, when allowed, a 2-or-4 players
 * panel. createGame queues an enqueue with the mode, the chosen price and the player count, and
 * then tracks it; onClose tracks the dismissal. The constructor sets mode and the defaults before
 * calling getTitle and createOptions, so overrides can use them. Subclasses change the title, bet
 * label, prices, mode name, player choice and team flag through the virtual hooks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using com.selmeren.client;
using com.selmeren.client.data;
using com.selmeren.client.content.screens.main.game.creategame.view;
using com.selmeren.client.data.game;
using com.selmeren.client.nio;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio.cmd;
using UnityEngine;
using com.selmeren.client.gui;
using com.selmeren.util;
using com.selmeren.util.support;

using com.selmeren.client.data.tracking;
using com.selmeren.client.data.tracking.aws;

namespace games.common.client.creategame
{
    public class SimpleCreateGameDialog
    {

        protected SimpleOptionPanel bet;
        protected SimpleOptionPanel players;

        protected List<int> price;
        protected int mode;

        protected int defBet;
        protected int defPlayers;

        protected readonly SimpleCreateGameDialogView peer;

        /// <summary>
        /// bet and players default to -1. With those defaults no price matches unless the list
        /// contains -1, so the bet panel keeps its initial index and the players panel picks 2.
        /// </summary>
        public SimpleCreateGameDialog(int mode = 0, bool team = false, int bet = -1, int players = -1)
        {
            peer = SimpleCreateGameDialogView.Create(this);
            this.mode = mode;
            defBet = bet;
            defPlayers = players;
            peer.Title.text = getTitle();
            createOptions();
        }

        public void show()
        {
            peer.Show();
        }

        protected virtual void createOptions()
        {
            bet = Env.GetPrefab2<SimpleOptionPanel>("creategame/simpleOptionPanel"); // Instantiate and create panel
            bet.Title.text = getLabelBet();

            Sprite s = SpriteManager.GetSprite("icon_coins_small");
            // The list is kept so that a SelectedIndex can be mapped back to an amount in
            // createGame and onClose.
            price = getPrices();

            int index = 0;
            foreach (var p in price)
            {
                bet.AddItem(UIUtils.moneyToString(p), s);
                // With prices 100, 500 and 1000 and a default of 500, index 1 is selected. If a
                // price repeats, the last match wins.
                if (defBet == p)
                {
                    bet.SelectedIndex = index;
                }

                index++;
            }
            peer.Panel.AddChildAndReset(bet.RectTransform, AnchorVertical.Stretch, AnchorHorizontal.Stretch);



            // Limite number of players
            if (canSelectNumOfPlayers())
            {
                players = Env.GetPrefab2<SimpleOptionPanel>("creategame/simpleOptionPanel"); // Instantiate and create panel

                players.Title.text = Env.GetString(DefaultKeySet.LB_PLAYERS);
                s = SpriteManager.GetSprite("icon_players_small");
                players.AddItem("2", s);
                players.AddItem("4", s);
                // Counts 2 and 4 map to indices 0 and 1; any other default gives 2 players.
                players.SelectedIndex = defPlayers == 4 ? 1 : 0;
                peer.Panel.AddChildAndReset(players.RectTransform, AnchorVertical.Stretch, AnchorHorizontal.Stretch);

            }
        }

        public void onClose()
        {
            peer.HideAndDispose();
            Tracker.quickstart("CLOSE", getModeName());
            // Reads the price at the current selection, so the bet panel must have a selection
            // within the price list.
            TrackerAWS.GameQueueEvent(Evt.CLOSE, price[bet.SelectedIndex], getModeName());
        }

        public virtual void createGame()
        {
            peer.HideAndDispose();
            // The enqueue message sends getNumOfPlayers(), which follows the player panel's selection when shown.
            Env.GetClient().addMsg(new CEnqueue(mode, price[bet.SelectedIndex], getNumOfPlayers()));
            Tracker.createRound(price[bet.SelectedIndex], "QUICKSTART", getModeName(), isTeamGame(), getNumOfPlayers());
            Tracker.quickstart("ACCEPT", getModeName());
        }

        protected virtual string getModeName()
        {
            return "NORMAL";
        }

        protected virtual string getLabelBet()
        {
            return "(none)";
        }

        protected virtual string getTitle()
        {
            return "(none)";
        }

        protected virtual List<int> getPrices()
        {
            // The prices come from a localized string parsed into integers, so the order and
            // values follow that resource.
            return UIUtils.getSeriesOfInt(Env.GetString(DefaultKeySet.SIMPLE_POINT_RATE_SERIES));
        }

        protected virtual bool canSelectNumOfPlayers()
        {
            return true;
        }

        protected virtual int getNumOfPlayers()
        {
            if (players != null)
            {
                // Index 1 means 4 players and any other index means 2, matching the two items
                // added in createOptions.
                return players.SelectedIndex == 1 ? 4 : 2;
            }
            return 2;
        }

        protected virtual bool isTeamGame()
        {
            return false;
        }

    }
}
