/*
 * Claim button and can-claim hint. The button calls the presenter's Claim, the lock methods switch
 * its interactable flag, and a blink object is shown or hidden as the hint.
 */
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using com.selmeren.client.gui;
using com.selmeren.util.support;

namespace com.selmeren.bingotournament.client.content.screens.game.view {
    sealed internal class BTControlsPanelView : RectTransformPanel {
        
        [SerializeField]
        private Button Claim;

        [SerializeField]
        private Button Emoticons;

        [SerializeField]
        private Transform blink;

        public static BTControlsPanelView Create(BTControlsPanel presenter) {
            BTControlsPanelView view = com.selmeren.client.Env.GetPrefab2<BTControlsPanelView>("Game/controls_panel");
            
            view.Claim.onClick.AddListener(presenter.Claim);

            return view;
        }
        
        public void LockClaimButton() {
            Claim.interactable = false;
        }

        public void LockClaimButton(int timeMS) {
            Claim.interactable = false;
            // timeMS is converted to seconds, so 8000 becomes 8.0. Each call schedules its own
            // unlock, and an earlier pending unlock is not cancelled.
            TweenMax.delayedCall((double)timeMS / 1000, UnlockClaimButton);
        }

        public void UnlockClaimButton() {
            Claim.interactable = true;
        }
        
        public void ShowCanClaimAnimation() {
            blink.SetVisible(true);
        }
        
        public void HideCanClaimAnimation() {
            blink.SetVisible(false);
        }

        public void Reset() {
            // Reset hides only the hint; the button's lock state is left as it is.
            HideCanClaimAnimation();
        }
    }
}
