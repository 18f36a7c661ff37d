/*
 * Declares an overlay panel that is filled with a title, content, button labels, colors and a
 * width, then shown (optionally on top) or hidden.
 */
using com.selmeren.util;
using UnityEngine;

namespace com.selmeren.client.gui.view {
    public interface IOverlayPanelView : IView {
        void SetData(string title, string content, string[] buttons, int width, int[] buttonsColors);
        void Show(bool onTop = false);
        void Hide();
    }
}
