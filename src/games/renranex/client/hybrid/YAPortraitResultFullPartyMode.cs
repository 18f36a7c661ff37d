/*
 * Party-mode result screen that reuses all of the presenter's logic and only loads a different
 * prefab. The component it returns is used as a YAPortraitResultFullView.
 */
using games.renranex.client.engine;
using com.selmeren.client;
using com.selmeren.client.nio;
using com.selmeren.util;
using UnityEngine;
using com.selmeren.client.nio.cmd;

namespace games.renranex.client.hybrid
{
    public class YAPortraitResultFullPartyMode : YAPortraitResultFull
    {
        public YAPortraitResultFullPartyMode(RectTransform parent) : base(parent)
        {
        }

        protected override YAPortraitResultFullView CreateView()
        {
            return Env.GetPrefab2("game/result_screen_finished_partymode").GetComponent<YAPortraitResultFullPartyModeView>();
        }
    }
}
