/*
 * Declares a dialog life cycle of preparing, showing, force-showing, hiding and disposing, plus
 * checks for showing, full-screen, hotkey hiding and keeping across reconnects.
 */
using UnityEngine;
using com.selmeren.util;

namespace com.selmeren.client.gui {
    public interface IInternalDialog : IView {
        void prepareToShow() ;
        bool keepOnReconnect();
        void PrepareToHide();
        void Dispose();
        void Show();
        void Hide();
        void HideImmediately();
        void HideAndDispose();
        void ForceShow();
        void ShowOnTop();
        bool IsShowing();
        bool CanHideByHotKey();
        bool IsFullScreen();
    }
}
