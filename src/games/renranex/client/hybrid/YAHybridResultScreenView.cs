/*
 * Result window for a two-player game. Init resets it and connects the close and leave buttons to
 * the result screen. Show fills in names and total points for players[0] and players[1], crowning
 * the higher scorer or both on a tie. It then clears the animator's "hidden" flag after 0.8
 * seconds. Hide sets the flag and deactivates the object at once. HideDialogWithDialog sets the
 * flag and switches off only the window and background 0.3 seconds later.
 */
using DG.Tweening;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using com.selmeren.client.gui;
using games.renranex.client.parts;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using YAPlayer = games.renranex.client.YAPlayer;
using com.selmeren.util.support;
namespace games.renranex.client.hybrid
{
    public class YAHybridResultScreenView : RectTransformPanel
    {
        /// <summary>
        /// Animator bool: true hides the window and false reveals it.
        /// </summary>
        private string animParam = "hidden";
        [SerializeField] private Animator animator;
        [SerializeField] private UnityEngine.UI.Button closeButton;
        [SerializeField] private UnityEngine.UI.Button leaveButton;
        [SerializeField] private TextMeshProUGUI title;
        [SerializeField] private TextMeshProUGUI description;
        [SerializeField] private TextMeshProUGUI turnLabel;
        [SerializeField] private TextMeshProUGUI finalScoreLabel;
        [SerializeField] private Image background;
        [SerializeField] private RectTransform window;
        [SerializeField] private AvatarImageSquare leftPlayer;
        [SerializeField] private MultiImage leftPlayerAvatarBackground;
        [SerializeField] private Image leftPlayerCrown;
        [SerializeField] private TextMeshProUGUI leftPlayerScore;
        [SerializeField] private TextMeshProUGUI leftPlayerName;
        [SerializeField] private AvatarImageSquare rightPlayer;
        [SerializeField] private MultiImage rightPlayerAvatarrBackground;
        [SerializeField] private Image rightPlayerCrown;
        [SerializeField] private TextMeshProUGUI rightPlayerScore;
        [SerializeField] private TextMeshProUGUI rightPlayerName;

        /// <summary>
        /// AddListener accumulates, so calling Init again would register each handler twice.
        /// </summary>
        public void Init(YAPortraitFinishedResultScreen yaPortraitFinishedResultScreen){
            Reset();
            closeButton.onClick.AddListener(yaPortraitFinishedResultScreen.closeButtonPressed);
            leaveButton.onClick.AddListener(yaPortraitFinishedResultScreen.leaveButtonPressed);
        }
        public void Hide()
        {
            animator.SetBool(animParam, true);
            transform.SetVisible(false);
        }
        /// <summary>
        /// Clears both crowns so a previous result cannot carry over. It also turns the window and
        /// background back on after HideDialogWithDialog switched them off.
        /// </summary>
        public void Reset()
        {
            animator.SetBool(animParam, true);
            leftPlayerCrown.SetVisible(false);
            rightPlayerCrown.SetVisible(false);
            window.SetVisible(true);
            background.SetVisible(true);
        }
        public void HideDialogWithDialog() {
            animator.SetBool(animParam, true);
            // The root stays visible; only the window and background are turned off 0.3 seconds
            // after the animator is told to hide.
            TweenMax.delayedCall(0.3f, () =>
            {
                window.SetVisible(false);
                background.SetVisible(false);
            });

        }
        /// <summary>
        /// players needs at least two entries; only the first two are shown.
        /// </summary>
        public void Show(YAPlayer[] players, YAPlayer myPlayer)
        {
            Reset();
            // Moves the screen to the front so it draws over its siblings.
            this.transform.SetAsLastSibling();
            this.transform.SetVisible(true);
            
            
            var leftP = players[0];
            var rightP = players[1];
            
            leftPlayerName.text = leftP.Name;
            rightPlayerName.text = rightP.Name;

            var leftScore = leftP.getCard().getTotalPoints();
            var rightScore = rightP.getCard().getTotalPoints();

            leftPlayerScore.text = leftScore.ToString();
            rightPlayerScore.text = rightScore.ToString();

            // Scores of 120 and 120 light both crowns. Scores of 150 and 120 light only the left
            // crown.
            if(leftScore == rightScore){
                leftPlayerCrown.SetVisible(true);
                rightPlayerCrown.SetVisible(true);
            }
            else if(leftScore > rightScore){
                leftPlayerCrown.SetVisible(true);
            }
            else{
                rightPlayerCrown.SetVisible(true);
            }
            
            
            // The delayed call clears "hidden", which plays the reveal 0.8 seconds after the
            // contents are filled.
            TweenMax.delayedCall(0.8f, () =>
            {
                animator.SetBool(animParam, false);
            });
        }
    }
}
