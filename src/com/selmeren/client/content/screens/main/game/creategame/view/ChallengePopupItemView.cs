/*
 * A row in the challenge lists that extends the player row with a challenge button. The button is
 * hidden on the local player's own row, and a click hands the row's player to the list presenter's
 * IChallengeHandler. For buddies, UpdateInfo replaces the coin text with the balance from the
 * player record in Env.
 */
using com.selmeren.client.data;
using System;
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.client.list.view;
using com.selmeren.client.data.player;
using com.selmeren.client.gui;
using com.selmeren.client.content.screens.main.game.creategame;
using com.selmeren.client.list;
using com.selmeren.util;

namespace com.selmeren.client.content.screens.main.game.creategame.view
{
    public class ChallengePopupItemView : PlayerTableItemView
    {
        [SerializeField] private Button buttonChallenge;

        private int gameId = -1;

        public ChallengePopupItemView()
        {

        }

        public override void Init(object item, CachedScrollListView parent)
        {
            base.Init(item, parent);
            // Init assumes the item is a BasicPlayer; any other type throws at this cast.
            buttonChallenge.SetVisible(!((BasicPlayer)item).Equals(Env.GetMe()));
            buttonChallenge.SetText(Env.GetString(DefaultKeySet.GAME_INVITE_BUTTON));
            buttonChallenge.onClick.AddListener(() =>
            {
                // The presenter is looked up at click time and must implement
                // ChallengePopup.IChallengeHandler.
                parent.GetPresenter<CachedScrollList>().As<ChallengePopup.IChallengeHandler>().OnChallengePressed(player);
            });
        }

        public override void UpdateInfo(object item)
        {
            base.UpdateInfo(item);
            if (player.isBuddy() && playerCoins != null)
            {
                // If the player record is missing, the coin text set by the base row stays as it
                // is.
                var pl = Env.GetPlayer(player.getId());
                if (pl != null){
                    playerCoins.text = UIUtils.moneyToString(pl.getBalance(), false);
                }
            }
        }
    }
}
