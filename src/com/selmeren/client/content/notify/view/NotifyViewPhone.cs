/*
 * Base behaviour for phone notification cards, shared as INotifyView and IView. Size queries read
 * the LayoutElement. Fade-in starts the presenter's timer, while fade-out and interrupt hide the
 * card or stop that timer at once instead of animating. Several INotifyView hooks are left empty,
 * and hasParent always reports true.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.notify.view
{
    public class NotifyViewPhone : MonoBehaviour, com.selmeren.client.content.notify.view.INotifyView, com.selmeren.util.IView
    {
        [SerializeField]
        public LayoutElement LayoutElement = null;

        public Notify viewPresenter;

        public void Dispose()
        {
            Destroy(this.gameObject);
        }

        /// <summary>
        /// The cast to int truncates the float, so a preferred height of 110.7 reports 110.
        /// </summary>
        public int getHeight()
        {
            return (int)LayoutElement.preferredHeight;
        }

        public int getWidth()
        {
            return (int)LayoutElement.preferredWidth;
        }

        /// <summary>
        /// No alpha animation runs here; the presenter's timer alone decides how long the card
        /// stays.
        /// </summary>
        public void StartFadeInEffect()
        {
            this.viewPresenter.StartTimer();
        }

        public void StartFadeOutEffect()
        {
            this.viewPresenter.hideNotify();
        }

        public void StopFadeOutEffect()
        { }

        public void Interrupt()
        {
            this.viewPresenter.StopTimer();
        }

        public void SetAlphaStatic(float value)
        { }

        public void StopAnimateAlpha()
        { }

        public bool hasParent()
        {
            return true;
        }

        public void setLocation(int x, int y)
        { }
    }
}
