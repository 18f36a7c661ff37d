/*
 * Serves as the base presenter for login dialogs. The constructor builds and initializes the view,
 * waiting calls pass straight through to it, and Show and Hide also switch the preload panel's
 * progress bar.
 */
using com.selmeren.util;
using com.selmeren.client.content.dialogs.guest.view;

namespace com.selmeren.client.content.dialogs.guest
{
    public abstract class AbstractLoginDialogPresenter<T> : Presenter<T> where T:IAbstractLoginDialogView
    {
        protected abstract T CreateView();

        /// <summary>
        /// CreateView runs from this base constructor, before the subclass constructor body. An
        /// override therefore cannot rely on anything that body sets.
        /// </summary>
        protected AbstractLoginDialogPresenter()
        {
            view = CreateView();
            view.Init();
        }

        public virtual bool IsWaiting()
        {
            return View.IsWaiting();
        }

        public virtual void StartWaiting()
        {
            View.StartWaiting();
        }

        public virtual void StopWaiting()
        {
            View.StopWaiting();
        }

        public virtual void Close()
        {
            Hide();
        }

        public virtual void Show()
        {
            // While the preload panel is on screen, its progress bar is hidden for as long as the
            // dialog is shown. Hide turns it back on.
            if (Env.GetClient().PreloadPanel != null && Env.GetClient().PreloadPanel.IsVisible())
            {
                Env.GetClient().PreloadPanel.SetProgressbarVisible(false);
            }
            T view = View;
            // Resets the view before every Show so that each opening starts from a fresh state.
            view.Reset();

            View.Show();
        }

        public virtual void Hide()
        {
            if (Env.GetClient().PreloadPanel != null && Env.GetClient().PreloadPanel.IsVisible())
            {
                Env.GetClient().PreloadPanel.SetProgressbarVisible(true);
            }
            View.Hide();
        }

        public bool IsVisible()
        {
            return View.IsVisible();
        }
    }
}
