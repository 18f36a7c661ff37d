/*
 * Shows an invitation from another player to join a game and sends the answer to the server.
 * Create<T> loads the dialog prefab, fills it from the inviting player and the game, and nests a
 * settings panel. The component type T of that panel decides which game details appear. Accept,
 * decline and the close button all hide and dispose the dialog first, then queue a
 * CAcceptJoinOffer with the player's id, the game's id and whether the offer was accepted.
 */
using System;
using com.selmeren.client.data;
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
    public class JoinOfferDialog : InternalDialog3D
    {
        [SerializeField]
        protected Button accept;
        
        [SerializeField]
        protected Button decline;
        
        [SerializeField]
        protected Button close;
        
        [SerializeField]
        protected Graphic title;
        
        [SerializeField]
        protected Graphic level;

        [SerializeField]
        protected Graphic playername;
        
        [SerializeField]
        protected SpecIconImage specIcon;

        [SerializeField]
        protected Graphic subtext;
        
        [SerializeField]
        protected Graphic gameSettingsLabel;
        
        [SerializeField]
        protected RectTransform gameSettingsContainer;

        [SerializeField]
        protected AvatarImageSquare avatar;

        /// <summary>
        /// Settings panel created in Create&lt;T&gt; and parented into gameSettingsContainer.
        /// </summary>
        protected JoinOfferSettingsView settings;
        /// <summary>
        /// Inviting player and offered game, kept so the reply can carry their ids.
        /// </summary>
        protected BasicPlayer player;
        protected BasicGame game;

        /// <summary>
        /// T selects which settings component is read from the shared settings prefab. The
        /// constraint guarantees the cast back to JoinOfferSettingsView.
        /// </summary>
        public static JoinOfferDialog Create<T>(BasicPlayer player, BasicGame game) where T : JoinOfferSettingsView
        {
            JoinOfferDialog go = Env.GetPrefab2<JoinOfferDialog>("Social/dialog_challenge");
            
            go.player = player;
            go.game = game;


            // init UI
            go.title.SetText(
                Env.GetString(DefaultKeySet.LB_INVITED_TITLE)
            );

            go.level.SetText(
                player.getLevel().ToString()
            );
            
            go.playername.SetText(
                player.getName()
            );
            
            go.subtext.SetText(
                Env.GetString(DefaultKeySet.LB_YOU_ARE_INVITED).Replace("<game>", Env.GetString(DefaultKeySet.LB_GAME_NAME))
            );
            
            go.gameSettingsLabel.SetText(
                Env.GetString(DefaultKeySet.LB_INVITED_DIALOG_GAME_SETTINGS)
            );

            player.ApplyIcon(go.specIcon);
            
            player.ApplyAvatar(go.avatar);
            
            go.accept.SetText(
                Env.GetString(DefaultKeySet.LB_ACCEPT)
            );
            go.accept.onClick.AddListener(go.onAccept);
            
            go.decline.SetText(
                Env.GetString(DefaultKeySet.LB_DECLINE)
            );
            go.decline.onClick.AddListener(go.onDecline);
            
            // The close button is wired to the decline handler, so dismissing the dialog this way
            // still sends a refusal.
            go.close.onClick.AddListener(go.onDecline);
            
            // create game settings
            go.settings = (JoinOfferSettingsView)Env.GetPrefab2<T>("Social/dialog_challenge_game_settings");
            // Passing false keeps the panel's own local layout instead of preserving its world
            // position when it moves into the container.
            go.settings.RectTransform.SetParent(go.gameSettingsContainer, false);
            go.settings.initGameSettings(game);
            
            if(go.gameSettingsLabel != null)
            {
                // Putting the label last among its siblings makes it draw after them in the UI
                // hierarchy.
                go.gameSettingsLabel.transform.SetAsLastSibling();
            }
            
            return go;
        }
        
        private void onAccept()
        {
            hidePanel();
            Env.GetClient().listener.addMsg( new CAcceptJoinOffer( player.getId(), game.getId(), true) );
        }
        
        private void onDecline()
        {
            hidePanel();
            Env.GetClient().listener.addMsg( new CAcceptJoinOffer( player.getId(), game.getId(), false ) );
        }
        
        /// <summary>
        /// Identifies the dialog by the inviting player's id.
        /// </summary>
        public int getID()
        {
            return this.player.getId();
        }
        
        public void showPanel()
        {
            Show();
        }
        
        public void hidePanel()
        {
            // Hiding also disposes the dialog, so each new offer needs a fresh Create.
            HideAndDispose();
        }
    }
}
