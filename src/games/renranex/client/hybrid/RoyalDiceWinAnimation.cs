/*
 * Loads the win animation view from game/royaldice_winimation, attaches it under the given parent
 * and forwards Show and Hide straight to the view.
 */
using com.selmeren.client;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using UnityEngine;

namespace games.renranex.client.hybrid
{
    public class RoyalDiceWinAnimation: HybridPresenter<RoyalDiceWinView>
    {
        public RoyalDiceWinAnimation(RectTransform parent) : base("game/royaldice_winimation"){
            view.RectTransform.SetParent(parent);
        }

        public void Show(){
            view.Show();
        }

        public void Hide(){
            view.Hide();
        }
    }

    
}
