/*
 * Creates the dice view from the game/dices_temp prefab through the base presenter and attaches it
 * under the given parent. Assigning parent directly keeps the view's world position, as
 * SetParent(parent, true) would.
 */
using com.selmeren.client;
using com.selmeren.client.gui.ugui;
using UnityEngine;
using com.selmeren.util;
using std = com.selmeren.client.content.dialogs.energy.inventory.data;

namespace games.renranex.client.hybrid
{
    public class DicePresenter : HybridPresenter<HybridDiceView>
    {
        public DicePresenter(RectTransform parent)
            : base("game/dices_temp")
        {
            view.RectTransform.parent = parent;
        }
    }
}
