/*
 * One ball in the tube. Create sets its number and skin, and the four roll methods switch its
 * animation state machine to states 0 to 3.
 */
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.gui.animation;
using com.selmeren.client.gui;
using com.selmeren.util.support;
using com.selmeren.util;

namespace com.selmeren.bingotournament.client.content.screens.game.view {
    sealed internal class BTBallView : RectTransformPanel {
        
        [SerializeField]
        private MultiImage skin;
        
        [SerializeField]
        private Text number;
        
        [SerializeField]
        private RectTransform ball;
        
        [SerializeField]
        private RectTransform num;

        [SerializeField]
        private AnimationStateMachine animations;

        private float ANIM_DURATION = 0.5f;
        
        public static BTBallView Create(int number) {
            BTBallView view = com.selmeren.client.Env.GetPrefab2<BTBallView>("Game/ball_DO_Ext");
            view.number.text = number.ToString();
			// Groups of 15 share a skin: 1–15 get 0, 16–30 get 1, up to 61–75 with 4. Multiples of
			// 15 step back one, so 15 stays in 0 and 30 stays in 1.
			int skinIndex = number / 15;
			if (number % 15 == 0) {
				skinIndex--;
			}
			
			view.skin.SetSpriteIndex(skinIndex);
            
            return view;
        }
		
		public void RollIn() {
			animations.SetState(0);
		}

        public void RollFirst() {
            animations.SetState(1);
        }
        
        public void RollNext() {
           animations.SetState(2);
        }
        
        public void RollOut() {
        	animations.SetState(3);
        }
         
        public void DestroyOnComplete() {
            // Destroys the whole ball object, not just this component.
            Destroy(gameObject);
        }
    }
}
