/*
 * Drives a matchmaking wait panel with a searching label, up to four player slots that animate in
 * as opponents arrive, and a jackpot amount that pops in with a tween. Init must run first. It
 * wires the cancel button to the presenter and builds the four PlayerHolder slots from the paired
 * dice animator and avatar arrays. SetPlayerCount subscribes UpdateJackPot to the engine's
 * JackPotUpdate event and sets the layout's player count. Reset removes that subscription, hides
 * the jackpot and clears every slot, while updateHolderForPlayer fills or clears one slot by index
 * as players come and go.
 */
using System.Collections.Generic;
using DG.Tweening;
using games.renranex.client.engine;
using games.renranex.common.cmd;
using com.selmeren.client;
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.util;
using TMPro;

namespace games.renranex.client.hybrid
{
    public class YALFPScreenView : RectTransformPanel
    {
        [SerializeField]
        private Button cancel;

        [SerializeField]
        private TextMeshProUGUI searchinLabel;

        [SerializeField]
        private TextMeshProUGUI getReadyLabel;

        [SerializeField]
        private TextMeshProUGUI jackPotLabel;

        [SerializeField]
        private TextMeshProUGUI jackPotamount;

        [SerializeField]
        private AvatarImageSquare[] playersAvatarImages;

        [SerializeField]
        private Animator mainAnimator;

        [SerializeField]
        private Animator[] diceAnimators;

        [SerializeField]
        private Ease ease;

        /// <summary>
        /// Animator bool on each dice animator; it is true while that slot shows a player.
        /// </summary>
        private const string ANIM_PARAM_NAME = "found"; 

        /// <summary>
        /// Holds the four slots built in Init, in the same order as diceAnimators and
        /// playersAvatarImages, and updateHolderForPlayer addresses them by that index.
        /// </summary>
        private readonly List<PlayerHolder> freePlayerHolder = new List<PlayerHolder>();

        /// <summary>
        /// Binds one slot's dice animator, avatar image and avatar transform, and remembers which
        /// player id it shows so repeated updates for the same player do not replay the animation.
        /// </summary>
        private class PlayerHolder
        {
            private Animator animator;
            private AvatarImageSquare avatar;
            private Transform playerAvararContainer;
            private int playerID;

            public PlayerHolder(Animator animator, AvatarImageSquare avatar, Transform playerAvararContainer)
            {
                this.animator = animator;
                this.avatar = avatar;
                this.playerAvararContainer = playerAvararContainer;
            }

            public void Reset()
            {
                // -1 marks the slot as empty, so InitPlayer treats whoever comes next as a new
                // player.
                playerID = -1;
                animator.SetBool(ANIM_PARAM_NAME, false);
                // The avatar's parent is hidden rather than the avatar itself, so the whole slot
                // disappears.
                playerAvararContainer.parent.SetVisible(false);
                avatar.ResetAvatar();
            }

            public void InitPlayer(BasicPlayer player)
            {
                // Only a change of player id replays the found animation and reapplies the avatar;
                // a repeated update for the same id changes nothing.
                if (player.getId() != playerID)
                {
                    playerID = player.getId();
                    animator.SetBool(ANIM_PARAM_NAME, true);
                    player.ApplyAvatar(avatar);
                    playerAvararContainer.parent.SetVisible(true);
                }
            }
        }

        public void Init(YALFPScreen presenter)
        {
            cancel.ResetEvents();
            cancel.AddOnClickListenerSafe(presenter.backButtonPressed);
            // Scaling to zero over zero seconds hides the amount at once until the first jackpot
            // update tweens it in.
            jackPotamount.DOScale(0, 0);
            searchinLabel.SetText(Env.GetString(DefaultKeySet.LB_LOOKING_FOR_OPPONENTS));

            // Both diceAnimators and playersAvatarImages need at least four elements, or this loop
            // throws an index error.
            for (int i = 0; i < 4; i++)
            {
                PlayerHolder holder = new PlayerHolder(diceAnimators[i], playersAvatarImages[i], playersAvatarImages[i].transform);
                holder.Reset();
                freePlayerHolder.Add(holder);
            }
        }

        private void UpdateJackPot(long jackpot)
        {
            // Snapping to zero before the tween makes every update grow from nothing to full size
            // over 0.6 seconds, using the easing set in the inspector.
            jackPotamount.transform.localScale = Vector3.zero;
            jackPotamount.text = UIUtils.moneyToStringC(jackpot,false);

            jackPotamount.DOScale(1, 0.6f).SetEase(ease);
        }

        public void SetPointsToWinJackPot(string points)
        {
            jackPotLabel.text =  points;
        }

        public void SetPlayerCount(int players)
        {
            YAEngine engine = Env.GetClient<PDClient>().getEngine();
            if (engine != null)
            {
                // The handler stays attached until Reset removes it; with no engine, no jackpot
                // updates arrive and the amount stays hidden.
                engine.JackPotUpdate += UpdateJackPot;
            }

            mainAnimator.SetInteger("playerCount", players);
        }

        public void updateHolderForPlayer(int i, BasicPlayer player)
        {
            // A non-null player fills slot i, and a null one empties it below; i must be 0 to 3.
            if (player != null && freePlayerHolder[i] != null)
            {
                freePlayerHolder[i].InitPlayer(player);
            }
            if (player == null)
            {
                freePlayerHolder[i].Reset();
            } 
        }

        public void Reset()
        {
            jackPotamount.DOScale(0,0);
            YAEngine engine = Env.GetClient<PDClient>().getEngine();
            if (engine != null)
            {
                engine.JackPotUpdate -= UpdateJackPot;
            }

            // Fires the animator's reset trigger, then clears each slot's own animator, avatar and
            // visibility.
            mainAnimator.SetTrigger("reset");
            foreach (var holder in freePlayerHolder)
            {
                holder.Reset();
            }
        }
    }
}
