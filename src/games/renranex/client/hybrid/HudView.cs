/*
 * HUD panel holding the roll, sort, helper and mood buttons, the gesture buttons, the labels and a
 * mood animator. Callers subscribe through the exposed onClick events and control visibility
 * through SetGameState and SetGameMode. The roll and sort buttons show only while a game is in
 * progress, and the helper button only at other times. Clicking outside closes the mood menu by
 * setting the animator's "show" bool to false, but only after InitOnClickedOutside has wired that
 * handler.
 */
using com.selmeren.client.gui.ugui;
using com.selmeren.client.gui.scripts;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;
using games.renranex.client.engine;

namespace games.renranex.client.hybrid
{
    public class HudView : RectTransformPanel
    {
        [Space(10)] [SerializeField]
        private Button rollButton;

        [SerializeField] private Button helperButton;

        [SerializeField]
        private Button sortButton;

        [SerializeField]
        private Button moodButton;

        [Space(10)]
        [SerializeField]
        private HideIfClickedOutside hideIfClickedOutside;

        [SerializeField] private Animator moodAnimator;

        [SerializeField]
        private Button moodCloseButton;
        
        [SerializeField] private Button[] gestureButtons;

        [Space(10)] [SerializeField]
        private Text rollLabel;

        [SerializeField] private Text helperabel;
        
        [SerializeField]
        private Text infoLabel;

        [SerializeField]
        private Text roll_amount; 
        
        [SerializeField]
        private Text sortButtonLabel;
        
        [SerializeField] private Image moodButtonIcon;
        
        [Space(10)]
        [SerializeField]
        private Transform modChatContainer;

        /// <summary>
        /// Inspector switch; when false, SetGameState hides the sort button's transform whatever
        /// the game state.
        /// </summary>
        [SerializeField]
        private bool sortButtonEnable = true;

        public Button.ButtonClickedEvent rollButtonEvent
        {
            get { return rollButton.onClick; }
        }

        
        public Button.ButtonClickedEvent sortButtonEvent
        {
            get { return sortButton.onClick; }
        }

        public Button.ButtonClickedEvent moodButtonEvent
        {
            get { return moodButton.onClick; }
        }

        public Button.ButtonClickedEvent moodCloseButtonEvent
        {
            get { return moodCloseButton.onClick; }
        }

        public Button.ButtonClickedEvent HelperButtonClickedEvent
        {
            get { return helperButton.onClick; }
        }

        /// <summary>
        /// With GameInProgress, roll and sort (if enabled) are shown and helper is hidden. Any
        /// other state gives the opposite.
        /// </summary>
        public void SetGameState(YAGamePanelPortrait.GameState gameState)
        {
            rollButton.SetVisible(gameState == YAGamePanelPortrait.GameState.GameInProgress);
            if (!sortButtonEnable)
            {
                sortButton.transform.SetVisible(false);
            }
            else
            {
                sortButton.SetVisible(gameState == YAGamePanelPortrait.GameState.GameInProgress);
            }
            helperButton.SetVisible(gameState != YAGamePanelPortrait.GameState.GameInProgress);
        }
        
        public void SetGameMode(YAEngine.GameMode mode)
        {
            // The mod chat container is visible only in Hybrid mode and hidden in every other
            // mode.
            modChatContainer.SetVisible(mode == YAEngine.GameMode.Hybrid);
        }

        /// <summary>
        /// Changes interactable, not visibility, so the button stays on screen but ignores clicks.
        /// isThrowButtonEnabled reads the same flag back.
        /// </summary>
        public void setTrowButtonEnabled(bool value)
        {
            rollButton.interactable = value;
        }

        public bool isThrowButtonEnabled()
        {
            return rollButton.interactable;
        }
        
        /// <summary>
        /// Writes the count as plain digits, so 2 shows "2", with no prefix.
        /// </summary>
        public void setRollLeft(int rollLeft)
        {
            roll_amount.text = rollLeft.ToString();
        }

        public Text RollLabel
        {
            get { return rollLabel; }
        }

        public Text SortButtonLabel
        {
            get { return sortButtonLabel; }
        }

        public Image MoodButtonIcon
        {
            get { return moodButtonIcon; }
        }

        public void Reset()
        {
            
        }

        public Animator MoodAnimator
        {
            get { return moodAnimator; }
        }

        public Button[] GestureButtons
        {
            get { return gestureButtons; }
        }

        /// <summary>
        /// Each call adds another handler to OnClickedOutside, so calling it twice closes the menu
        /// twice per outside click.
        /// </summary>
        public void InitOnClickedOutside()
        {
            hideIfClickedOutside.OnClickedOutside += () =>
                moodAnimator.SetBool("show", false);
        }

        /// <summary>
        /// Switches the Button component's enabled flag, whereas setTrowButtonEnabled uses
        /// interactable on the roll button.
        /// </summary>
        public void SetMoodButtonEnabled(bool enabled)
        {
            moodButton.enabled = enabled;
        }
    }
}
