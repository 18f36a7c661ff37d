/*
 * Portrait version of the intro. It drives the animator through an integer parameter instead of a
 * trigger for each player count, skips the name and ready labels, and shows jackpot text. While
 * enabled it listens for exit events from the animator's OnStateChange behaviours. On exit it
 * notifies the game panel and resets the animator for the next run.
 */
using com.selmeren.client.gui;
using com.selmeren.client.gui.scripts;
using TMPro;
using UnityEngine;

namespace games.renranex.client.parts
{
    public class YAIntroPortrait : YAIntro
    {
        private const string PARAME_NAME = "playerCount";
        private OnStateChange[] animationFinished;
        
        [SerializeField] 
        private TextMeshProUGUI jackPotAmount;
        [SerializeField] 
        private TextMeshProUGUI jackPotLabel;

        /// <summary>
        /// Exit handlers are added on every enable and removed on disable, so AnimationFinished is
        /// registered once on the behaviours.
        /// </summary>
        public void OnEnable()
        {
            // The array is kept so that OnDisable removes the handler from the same behaviours it
            // was added to.
            animationFinished = anim.GetBehaviours<OnStateChange>();
            foreach (OnStateChange item in animationFinished)
            {
                item.AddExitEvent(AnimationFinished);
            }
        }

        public void OnDisable()
        {
            foreach (OnStateChange item in animationFinished)
            {
                item.RemoveExitEvent(AnimationFinished);
            }
        }

        private void AnimationFinished(Animator animator, AnimatorStateInfo animatorStateInfo)
        {
            onIntroFinished();
            // Fires Reset and clears the player count that StartPlayAnimation set, so the next
            // intro starts from zero.
            anim.SetTrigger("Reset");
            anim.SetInteger(PARAME_NAME, 0);
        }

        protected override void StartPlayAnimation(int playerCount)
        {
            anim.SetInteger(PARAME_NAME,playerCount);
        }

        public override void show()
        {
            base.show();
            // Moves the intro to the end of its parent's children, so Unity UI draws it over its
            // siblings.
            transform.SetAsLastSibling();
        }

        public override void ApplyNamesAndReady(int playerIndex, YAPlayer player)
        {
            // in portrait mode we not set name and point
        }

        public void SetJackPotAndPoints(long jackPot, string points)
        {
            jackPotAmount.text = UIUtils.moneyToString(jackPot);
            jackPotLabel.text = points;
        }
    }
}
