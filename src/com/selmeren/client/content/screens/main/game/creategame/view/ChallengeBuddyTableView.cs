/*
 * Buddy list used in the challenge popup, loaded from its prefab.
 */
using UnityEngine;
using com.selmeren.client.list.view;
using com.selmeren.client.list;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.content.screens.main.game.creategame;
using com.selmeren.client.nio;
using com.selmeren.client.data.player;
using com.selmeren.util;

namespace com.selmeren.client.content.screens.main.game.creategame.view
{
    public class ChallengeBuddyTableView : BuddyTableViewPhone
    {
        public ChallengeBuddyTableView(){
        }

        public static ChallengeBuddyTableView Create(){
            return Env.GetPrefab2<ChallengeBuddyTableView>("creategame/ChallengePopup/buddyTable");
        }

        /// <summary>
        /// The path is the same for every item, so every row uses the challenge item prefab
        /// whatever the item is.
        /// </summary>
        public override string GetItemPrefabPath(object item)
        {
            return "creategame/ChallengePopup/ChallengePopupItem";
        }
    }
}
