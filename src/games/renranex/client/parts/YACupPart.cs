/*
 * Drives the dice cup panel: an Animator plays the show, hide and throw triggers, and a child view
 * created in init shows the current player's cup and avatar. init must run first and
 * setCurrentPlayer must run before show or moveIn, because updateCup reads both the view and the
 * player. The shown flag stops show and moveOut from retriggering. withAction lets show make the
 * next rollAction skip its call to the game panel.
 */
using com.selmeren.client;
using com.selmeren.client.gui.ugui;
using UnityEngine;

namespace games.renranex.client.parts
{
    public sealed class YACupPart : RectTransformPanel
    {
        /** animation controller */
        [SerializeField]
        private Animator anim;

        /** is cup panel shown */
        private bool shown = false;

        /** root game **/
        private IYAGamePanel gamePanel;

        /** active player id */
        private YAPlayer player;

        /** cup id */
        private int cupIndex;

        /** view of cup*/
        private YACupPartView view;

        /** cup throw with action **/
        bool withAction = true;

        //--------------------------------------------------------------------------
        //
        //  Initialization
        //
        //--------------------------------------------------------------------------

        /**
        * Initializes the cup panel.
        * @param gamePanel root game
        */
        public void init(IYAGamePanel gamePanel)
        {
            this.gamePanel = gamePanel;
            view = YACupPartView.Create();
            view.transform.SetParent(transform, false);
            // Fixed local offset of the view inside this panel.
            view.transform.localPosition = new Vector3(-107f, 237f, 0);
        }

        //--------------------------------------------------------------------------
        //
        //  Methods
        //
        //--------------------------------------------------------------------------

        public void setCurrentPlayer(YAPlayer player)
        {
            this.player = player;
        }

        /** show the cup panel */
        public void show()
        {
            updateCup();
            if (!shown)
            {
                shown = true;
                anim.SetTrigger("show");
                // Only a show that actually triggers arms the skip; the next rollAction clears it
                // without notifying the game panel.
                withAction = false;
            }
        }

        public void moveIn()
        {
            // Unlike show, this triggers the show animation even when already shown, and leaves
            // withAction alone.
            shown = true;
            updateCup();
            anim.SetTrigger("show");
        }

        public void moveOut()
        {
            if (shown)
            {
                shown = false;
                anim.SetTrigger("hide");
            }
        }

        public void throwCup()
        {
            anim.SetTrigger("throw");
        }

        public bool isShown()
        {
            return shown;
        }

        /** client throw dice move */
        public void rollAction()
        {
            if (withAction)
                gamePanel.rollActionEvent();
            else
                withAction = true;
        }

        private void updateCup()
        {
            view.updateCup(player.getCupId(), player.getIndex());
            player.ApplyAvatar(view.getAvatarImage(player.getColorName()));
        }

        public void setVisible(bool value)
        {
            // Only the view's alpha changes; shown and the animator state stay as they are.
            view.setAlpha(value ? 1 : 0);
        }
    }
}
