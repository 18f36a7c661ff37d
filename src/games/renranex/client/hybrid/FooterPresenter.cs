/*
 * Drives the in-game footer HUD. The base presenter builds the view from the game/hud prefab, and
 * Init wires the roll, mood and gesture buttons. The game panel then pushes roll counts,
 * throw-button state, game state and mode through pass-through methods. Roll presses are forwarded
 * to the gamepanel field, which must be assigned before the first press. Show and Hide scale the
 * whole footer in and out with DOTween.
 */
using com.selmeren.client;
using com.selmeren.util;
using UnityEngine;
using DG.Tweening;
using games.renranex.client.parts;
using std = games.renranex.client.engine;
using stdc = com.selmeren.client.content.dialogs.energy.inventory.data;

namespace games.renranex.client.hybrid
{
    public class FooterPresenter : HybridPresenter<HudView>
    {
        private const float ANIM_TIME = 0.3f;
        public YAGamePanelPortrait gamepanel;

        public FooterPresenter(RectTransform rectTransform) : base("game/hud")
        {
            view.RectTransform.SetParent(rectTransform);
        }
        protected override void Init(HudView view)
        {
            // Runs at click time, so gamepanel may be assigned after construction but must not be
            // null when the roll button fires.
            view.rollButtonEvent.AddListener(throwButtonPressed);
            view.moodButtonEvent.AddListener(() => { view.MoodAnimator.SetBool("show", true); });
            view.moodCloseButtonEvent.AddListener(() => { view.MoodAnimator.SetBool("show", false); });
            // Each gesture button sends a chat command built from its sprite name, then closes the
            // mood panel. For example, a sprite named wave produces "/gesture wave".
            foreach( UnityEngine.UI.Button b in view.GestureButtons ){
                // Copies the loop variable so each lambda captures its own button rather than a
                // shared iteration variable.
                UnityEngine.UI.Button gestureLocal = b;
                gestureLocal.onClick.AddListener( () => { 
                    Env.GetClient().contentPane.hybridChat.processUserInput("/gesture " + gestureLocal.image.sprite.name);
                    view.MoodAnimator.SetBool("show", false);
                } );
            }

            view.RollLabel.SetText(Env.GetString("LB_ROLL"));

            view.InitOnClickedOutside();
        }
        private void throwButtonPressed()
        {
            gamepanel.throwButtonPressed();
        }
        public void setRollLeft(int rollLeft)
        {
            view.setRollLeft(rollLeft);
        }
        public bool isThrowButtonEnabled()
        {
            return view.isThrowButtonEnabled();
        }
        public void setPerksButtonVisible(bool value)
        {
        }
        public void Hide()
        {
            // Scaling to zero over ANIM_TIME (0.3 s) hides the footer without deactivating it;
            // Show scales it back to one.
            view.RectTransform.DOScale(Vector3.zero, ANIM_TIME);
        }
        public void Show()
        {
            view.RectTransform.DOScale(Vector3.one, ANIM_TIME);
        }
        public void setAutoButtonVisible(bool b)
        {
        }
        public void setTrowButtonEnabled(bool b)
        {
            view.setTrowButtonEnabled(b);
        }

        public YAAlarmClock getTimer()
        {
            return null;
        }
        public bool isPerksButtonVisible()
        {
            return false;
        }

        public bool isAutoButtonSelected()
        {
            return false;
        }

        public void setAutoButtonSelected(bool selected)
        {
        }

        public void setScore(int value)
        {
        }

        public void setGameState(YAGamePanelPortrait.GameState state)
        {
            view.SetGameState(state);
        }

        public void SetGameMode(std.YAEngine.GameMode mode)
        {
            view.SetGameMode(mode);
        }

        public void SetMoodButtonEnabled(bool enabled)
        {
            view.SetMoodButtonEnabled(enabled);
        }
    }
}
