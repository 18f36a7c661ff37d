using com.selmeren.util;
using UnityEngine;

namespace com.selmeren.client.gui.ugui
{
    /// <summary>
    /// Base of every dialog shown inside the client screen. The glass pane (through Env) keeps the
    /// stack of shown dialogs; this class only forwards to it and gives the hooks that the
    /// dialogs override.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class InternalDialog3D : RectTransformPanel, IInternalDialog
    {
        /// <summary>
        /// Called by the glass pane just before the dialog is put on screen.
        /// </summary>
        public virtual void prepareToShow()
        {
        }

        public virtual bool keepOnReconnect()
        {
            return false;
        }

        /// <summary>
        /// Called by the glass pane just before the dialog is taken off screen.
        /// </summary>
        public virtual void PrepareToHide()
        {
        }

        public virtual void Dispose()
        {
            if (!this.IsNullOrDestroyed())
            {
                Destroy(gameObject);
            }
        }

        public virtual void Show()
        {
            Env.ShowDialog(this);
        }

        public virtual void Hide()
        {
            Env.HideDialog(this);
        }

        /// <summary>
        /// Dialogs have no closing animation here, so this is the same as Hide.
        /// </summary>
        public virtual void HideImmediately()
        {
            Env.HideDialog(this);
        }

        public virtual void HideAndDispose()
        {
            Hide();
            Dispose();
        }

        public virtual void ForceShow()
        {
            Env.ForceShowDialog(this);
        }

        public virtual void ShowOnTop()
        {
            Env.ShowDialogOnTop(this);
        }

        public virtual bool IsShowing()
        {
            return Env.IsVisibleDialog(this);
        }

        /// <summary>
        /// Whether the back key or a click on the glass around the dialog closes it.
        /// </summary>
        public virtual bool CanHideByHotKey()
        {
            return false;
        }

        /// <summary>
        /// A full-screen dialog covers everything, so the glass is not drawn under it.
        /// </summary>
        public virtual bool IsFullScreen()
        {
            return false;
        }
    }
}
