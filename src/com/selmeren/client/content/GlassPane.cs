using System.Collections.Generic;
using com.selmeren.client.gui;
using com.selmeren.util;

namespace com.selmeren.client.content
{
    /// <summary>
    /// Keeps the internal dialogs that are on screen, in order, the last one on top. The dimming
    /// glass of the view lies just under the top dialog; a click on it closes the top dialog when
    /// that dialog allows it.
    /// </summary>
    public class GlassPane
    {
        private readonly Client client;
        private GlassPaneView view;
        private readonly List<IInternalDialog> dialogs = new List<IInternalDialog>();

        public GlassPane(Client client)
        {
            this.client = client;
        }

        /// <summary>
        /// The view lies under the main canvas, which a scene reload destroys with the dialogs on
        /// it; the pane that the next Env takes over then builds its view anew (and update drops
        /// the destroyed dialogs).
        /// </summary>
        private GlassPaneView View
        {
            get
            {
                if (view == null)
                {
                    view = GlassPaneView.Create(client);
                    view.GetGlassButton().onClick.AddListener(onGlassClicked);
                }
                return view;
            }
        }

        /// <summary>
        /// True while at least one dialog is shown.
        /// </summary>
        public bool IsVisible
        {
            get { return dialogs.Count > 0; }
        }

        public bool isVisibleDialog(IInternalDialog dialog)
        {
            return dialogs.Contains(dialog);
        }

        /// <summary>
        /// Puts the dialog on top of the shown ones. A dialog that is already shown stays where it
        /// is.
        /// </summary>
        public void showDialog(IInternalDialog dialog)
        {
            if (dialogs.Contains(dialog))
            {
                return;
            }
            add(dialog);
        }

        /// <summary>
        /// Like showDialog, but a dialog that is already shown is brought to the top.
        /// </summary>
        public void ShowDialogOnTop(IInternalDialog dialog)
        {
            if (dialogs.Contains(dialog))
            {
                if (dialogs[dialogs.Count - 1] == dialog)
                {
                    return;
                }
                dialogs.Remove(dialog);
                dialogs.Add(dialog);
                View.Add(dialog);
                update();
                return;
            }
            add(dialog);
        }

        /// <summary>
        /// Shows the dialog on top in any case: a dialog that is already shown is prepared and put
        /// on screen again.
        /// </summary>
        public void forceShowDialog(IInternalDialog dialog)
        {
            dialogs.Remove(dialog);
            add(dialog);
        }

        public void hideDialog(IInternalDialog dialog)
        {
            if (!dialogs.Remove(dialog))
            {
                return;
            }
            dialog.PrepareToHide();
            if (!dialog.IsNullOrDestroyed())
            {
                View.Remove(dialog);
            }
            update();
        }

        /// <summary>
        /// Hides every shown dialog, except those that ask to stay across a reconnect.
        /// </summary>
        public void removeAll()
        {
            foreach (IInternalDialog dialog in dialogs.ToArray())
            {
                if (dialog.IsNullOrDestroyed())
                {
                    dialogs.Remove(dialog);
                }
                else if (!dialog.keepOnReconnect())
                {
                    hideDialog(dialog);
                }
            }
            update();
        }

        private IInternalDialog GetTopDialog()
        {
            return dialogs.Count > 0 ? dialogs[dialogs.Count - 1] : null;
        }

        private void add(IInternalDialog dialog)
        {
            dialog.prepareToShow();
            dialogs.Add(dialog);
            View.Add(dialog);
            update();
        }

        private void onGlassClicked()
        {
            IInternalDialog top = GetTopDialog();
            if (top != null && top.CanHideByHotKey())
            {
                top.Hide();
            }
        }

        private void update()
        {
            dialogs.RemoveAll(d => d.IsNullOrDestroyed());
            if (dialogs.Count == 0)
            {
                View.Reset();
                View.SetFullScreen(false);
                View.SetVisible(false);
                return;
            }
            IInternalDialog top = dialogs[dialogs.Count - 1];
            View.SetVisible(true);
            View.SetAfterComponent(top);
            View.SetFullScreen(top.IsFullScreen());
        }
    }
}
