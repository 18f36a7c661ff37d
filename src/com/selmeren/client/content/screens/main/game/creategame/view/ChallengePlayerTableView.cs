/*
 * List of all players for the challenge popup, loaded from its prefab.
 */
using com.selmeren.client.list;
using com.selmeren.client.list.view;

namespace com.selmeren.client.content.screens.main.game.creategame.view
{
    public class ChallengePlayerTableView : CachedScrollListView
    {
        public ChallengePlayerTableView(){
        }

        public static ChallengePlayerTableView Create(){
            return Env.GetPrefab2<ChallengePlayerTableView>("creategame/ChallengePopup/playerTable");
        }

        /// <summary>
        /// Uses the same item prefab path as the buddy table, so both tabs show identical rows.
        /// </summary>
        public override string GetItemPrefabPath(object item)
        {
            return "creategame/ChallengePopup/ChallengePopupItem";
        }
    }
}
