/*
 * Declares a loading panel with a status text and an integer progress value, with separate
 * visibility for itself and its progress bar.
 */
using UnityEngine;
using com.selmeren.util;

namespace com.selmeren.client.view {
    public interface IPreloadPanelView : IView {

        void SetVisible(bool visible);
        bool IsVisible();

        void SetStatus(string text);

        void SetValue(int value);

        void SetProgressbarVisible(bool visible);
    }
}
