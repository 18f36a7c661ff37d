/*
 * Base for boxes that fade in or out by tweening anim between 0 and 1 over TIME seconds. Every
 * tween update passes the current value to the subclass's setChildsAlpha.
 */
using DG.Tweening;

namespace games.renranex.client.panels.partymode
{
    public abstract class YASomeBox : com.selmeren.client.gui.ugui.RectTransformPanel
    {
        public static readonly float TIME = 0.3f;

        protected float anim;
        private Tweener t;
        protected abstract void setChildsAlpha(float a);

        public void setAnimatedVisible(bool visible, int delay)
        {
            // Finishing a running tween first stops two tweens from driving anim at the same time.
            if (t != null && t.IsPlaying())
            {
                t.Complete();
            }

            if (visible)
            {
                // Resetting to the start value makes the fade begin from fully hidden even when it
                // interrupts a fade-out.
                anim = 0;
                t = DOTween.To(() => anim, x => anim = x, 1.0f, TIME)
                    .OnUpdate(animChanged).SetDelay(delay);
            }
            else
            {
                anim = 1;
                t = DOTween.To(() => anim, x => anim = x, 0f, TIME)
                    .OnUpdate(animChanged).SetDelay(delay);
            }
        }

        protected void animChanged()
        {
            setChildsAlpha(anim);
        }
    }
}
