/*
 * Shows the dice cup for a roll. init creates a cup view as a child, starting transparent, and
 * keeps the game panel both as an interface and as a YAGamePanelPortrait. After setCurrentPlayer,
 * throwCup refreshes the cup for that player, makes it opaque, scales the panel down and starts
 * the "show" animation. It also subscribes rollAction to the AnimationAction event. When that
 * event fires, rollAction reports the roll to the panel and unsubscribes, so each throw yields one
 * roll event.
 */
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using games.renranex.client.parts;
using UnityEngine;
using UnityEngine.UI;

namespace games.renranex.client.hybrid {
    /// <summary>
    /// Guarantees an Animator exists on the object; the anim field is still assigned separately in
    /// the inspector.
    /// </summary>
    [RequireComponent(typeof(Animator))]
    public class YAHybridCup : RectTransformPanel, IYACupPart {
        
        
        [SerializeField] private Animator anim;
        YAGamePanelPortrait hybridGamePanel;
        IYAGamePanel gamePanel;
        YAPlayer player;
        int cupIndex;

        YACupPartView view;


        public void init(IYAGamePanel gamePanel) {
            this.view = YACupPartView.Create();
            view.transform.SetParent(this.transform, false);

            this.gamePanel = gamePanel;
            // Throws InvalidCastException unless the panel is a YAGamePanelPortrait.
            this.hybridGamePanel = (YAGamePanelPortrait) gamePanel;
            
            view.setAlpha(0);
        }

        /// <summary>
        /// Must precede throwCup, because updateCup reads this player's cup id and index.
        /// </summary>
        public void setCurrentPlayer(YAPlayer player) {
            this.player = player;
            // set avatar
            player.ApplyAvatar(view.getAvatarImage(player.getColorName()));
        }

        public void show() {
        }

		public void moveIn() {
		}

		public void moveOut() {
		}

        public void throwCup() {
            updateCup();
            view.setAlpha(1);
            hybridGamePanel.ScaleDown();
            anim.SetBool("show", true);
            var a = GetComponent<AnimationAction>();
            if (a != null)
            {
                // Paired with the removal in rollAction, so the handler lives for one throw only.
                a.OnAction += rollAction;
            }
        }

        /// <summary>
        /// Always reports false, regardless of the animation state.
        /// </summary>
        public bool isShown() {
            return false;
        }

        public void rollAction() {
            gamePanel.rollActionEvent();
            var a = GetComponent<AnimationAction>();
            if (a != null)
            {
                a.OnAction -= rollAction;
            }
        }

        void updateCup() {
            view.updateCup(player.getCupId(), player.getIndex());
        }
    }
}
