/*
 * Builds the join-options tab of the create-game screen from a prefab view and turns its controls
 * into short digit strings for the server. The constructor loads the view first, then init copies
 * the view's controls into fields, and only then are labels and the group listener attached. An
 * exclusive group holds the everybody, invite and approval buttons, and two checkboxes sit beside
 * it for observers and VIP-only. Choosing the invite button clears and greys out the VIP-only
 * checkbox. getVipOptions and getJoinOptions read the live control state each time they are
 * called.
 */
using System;
using System.Text;

using com.selmeren.client.content.screens.main.game.creategame.view;
using com.selmeren.client.data.game;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.nio;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.gui;
using com.selmeren.client.data.player;
using com.selmeren.util;
using com.selmeren.client.data;
using com.selmeren.client.data.tracking;
using DG.Tweening;

namespace com.selmeren.client.content.screens.main.game.creategame
{
    public sealed class CreateGameScreenTabJoinOptions : CreateGameScreenTabBasic
    {
        private Toggle observersAllowed;
        protected Toggle vipsOnly;

        protected ToggleObject buttonEveryBody;
        protected ToggleObject buttonInvite;
        protected ToggleObject buttonApproval;
        protected ToggleButtonGroup buttonGroup;

        private readonly CreateGameScreenTabJoinOptionsView peer;

        public CreateGameScreenTabJoinOptions(CreateGameScreen dialog) : base(Env.GetString(DefaultKeySet.LB_JOIN_OPTIONS), dialog)
        {
            // The view must exist before init runs, because init reads every control from it.
            this.peer = Env.GetPrefab2<CreateGameScreenTabJoinOptionsView>("creategame/tabJoinOptions");
            init();
            peer.Title.text = Env.GetString(DefaultKeySet.LB_JOIN_OPTIONS); 

            // Observers stay enabled whatever is chosen. VIP-only can be used for everybody and
            // approval but not for invite, and DisableVipToggle then clears it and fades it.
            buttonGroup.onSelectedChange.AddListener((toggleObject) =>
            {
                this.observersAllowed.interactable = true;
                this.vipsOnly.interactable = toggleObject != this.buttonInvite;

                DisableVipToggle(toggleObject == this.buttonInvite);
            });

            peer.ToggleButtonEveryBodyText.text = Env.GetString(DefaultKeySet.LB_VIP_EVERYONE);
            peer.ToggleButtonInviteText.text = Env.GetString(DefaultKeySet.LB_INVITE);
            peer.ToggleButtonApprovalText.text = Env.GetString(DefaultKeySet.LB_JOIN_CREATOR_APPROVAL);
            peer.ToggleObserversAllowedText.text = Env.GetString(DefaultKeySet.LB_VIP_ALLOW_SNOOPERS);
            peer.ToggleVipsOnlyText.text = Env.GetString(DefaultKeySet.LB_VIP_VIPS_ONLY);
        }

        /// <summary>
        /// When true, unchecks VIP-only and fades its background and label to 40% opacity over 0.3
        /// seconds; when false, fades both back to full opacity. It does not touch interactable,
        /// which the group listener sets.
        /// </summary>
        private void DisableVipToggle(bool isDisable)
        {
            if (isDisable)
            {
                this.vipsOnly.isOn = false;
                       peer.VipBackground.DOFade(0.4f, 0.3f);
                       peer.VipLabel.DOFade(0.4f, 0.3f);
            }
            else
            {
                       peer.VipBackground.DOFade(1f, 0.3f);
                       peer.VipLabel.DOFade(1f, 0.3f);
            }
        }

        private void init()
        {
            observersAllowed = peer.ToggleObserversAllowed;
            vipsOnly = peer.ToggleVipsOnly;
            buttonEveryBody = peer.ToggleButtonEveryBody;
            buttonInvite = peer.ToggleButtonInvite;
            buttonApproval = peer.ToggleButtonApproval;
            buttonGroup = peer.ToggleGroup;

            // The selection sound plays on every value change of either checkbox, whether it turns
            // on or off.
            observersAllowed.onValueChanged.AddListener((bool value) => Env.GetAudioSystem().play(DefaultKeySet.SF_SELECT_GAMEOPTION));
            vipsOnly.onValueChanged.AddListener((bool value) => Env.GetAudioSystem().play(DefaultKeySet.SF_SELECT_GAMEOPTION));
        }
        public override RectTransform getView()
        {
            return peer.RectTransform;
        }

        public override void setVisible(bool visible)
        {
           peer.SetVisible(visible);
        }
        
        public string getVipOptions()
        {
            // Four characters: observers allowed, a fixed 0, VIP only, a fixed 0. With observers
            // on and VIP-only off this gives "1000".
            var options = (this.observersAllowed.isOn ? "1" : "0") + "0" + (this.vipsOnly.isOn ? "1" : "0") + "0";

            return options;
        }

        public string getJoinOptions()
        {
            // Three characters: a fixed 0, approval, invite. Invite active gives "001", approval
            // active gives "010", and everybody active gives "000".
            var joinOptions = "0" + (this.buttonApproval.State == ToggleObject.ToggleState.Active ? "1" : "0") + (this.buttonInvite.State == ToggleObject.ToggleState.Active ? "1" : "0");

            return joinOptions;
        }

        public void reset()
        {

        }

        /// <summary>
        /// Sets only the invite button's state, so a later getJoinOptions call ends in "1".
        /// </summary>
        public void setInviteOnly()
        {
            this.buttonInvite.State = ToggleObject.ToggleState.Active;
        }
    }
}
