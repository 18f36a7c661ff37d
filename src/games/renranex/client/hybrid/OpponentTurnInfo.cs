/*
 * Shows and hides the opponent-turn banner loaded from game/hud_playerturn. The banner starts
 * hidden, and Show fills in the player name before animating in over ANIM_TIME (0.2 s). Show and
 * Hide both pass an optional completion callback to the view.
 */
using com.selmeren.client;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using System;
using UnityEngine;

namespace games.renranex.client.hybrid
{
    public class OpponentTurnInfo : HybridPresenter<OpponentTurnInfoView>
    {
        const float ANIM_TIME = 0.2f;
        public OpponentTurnInfo(RectTransform parent) : base("game/hud_playerturn"){
            // A zero time puts the banner into its hidden state at construction.
            view.Animate(show: false, time: 0, animate: true, callback: null);
            view.RectTransform.SetParent(parent);
        }

        public void Show(string name, Action callback=null){
            view.PlayerName.text = name;
            view.Animate(show: true, time: ANIM_TIME, animate: false, callback: callback);
        }
        public void Hide(Action callback=null){
            view.Animate(show: false, time: ANIM_TIME, animate: false, callback: callback);
        }
        public bool isOpened{
            get{
                return view.isOpened;
            }
        }

    }

    
}
