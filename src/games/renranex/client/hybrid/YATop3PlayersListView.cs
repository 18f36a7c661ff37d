/*
 * Sets up an existing top-players panel and fills its player slots. Create configures the given
 * instance rather than instantiating one. UpdatePlayers maps the presenter's ranked list onto the
 * first three slots.
 */
using com.selmeren.client;
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace games.renranex.client.hybrid
{
    public class YATop3PlayersListView : RectTransformPanel
    {

        [SerializeField]
        Graphic header;

        [SerializeField]
        Button playerList;

        [SerializeField]
        PlayerInfoView[] players;

        [SerializeField]
        Graphic playersListLabel;

        public static YATop3PlayersListView Create(YATop3PlayersListView peer, YATop3PlayersList presenter)
        {
            // Returns the same instance it was given, with its labels localised and the
            // player-list button wired to the presenter.
            var playList = peer;

            playList.header.SetText(Env.GetString("LB_TOP_PLAYERS"));
            playList.playersListLabel.SetText(Env.GetString(DefaultKeySet.LB_PLAYER_LIST));
            playList.playerList.AddOnClickListenerSafe(presenter.OnPlayerList);

            return playList;
        }

        public void UpdatePlayers(List<BasicPlayer> top3)
        {
            // Always walks three slots, so players needs at least three entries; with two players,
            // slots 0 and 1 show them and slot 2 is hidden.
            for (int i = 0; i < 3; i++)
            {
                if (i < top3.Count)
                {
                    players[i].SetVisible(true);
                    players[i].SetPlayerInfo(top3[i]);
                }
                else
                {
                    players[i].SetVisible(false);
                }
            }
        }
    }
}
