/*
 * Panel inside the join-offer dialog that shows a game's join price and game type.
 * initGameSettings is virtual, so subclasses chosen through Create<T> can fill extra fields.
 */
using com.selmeren.client.data.game;
using com.selmeren.client.data.player;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio.cmd;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.dialogs
{
    public class JoinOfferSettingsView : RectTransformPanel
    {
        [SerializeField]
        protected Graphic gameType;
        
        [SerializeField]
        protected Graphic joinPrice;

        public virtual void initGameSettings(BasicGame game)
        {
            // The price is formatted by UIUtils.moneyToString, with its flag set to true, before
            // display.
            joinPrice.SetText(
                UIUtils.moneyToString(game.getJoinPrice(), true)
            );
            
            gameType.SetText(
                game.getType()
            );
        }
    }
}
