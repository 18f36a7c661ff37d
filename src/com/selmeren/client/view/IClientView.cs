/*
 * Declares the top-level client view, which holds screens keyed by ScreenType, shows them, reports
 * its size and takes per-frame Update and LateUpdate calls.
 */
using com.selmeren.util;
using UnityEngine;

namespace com.selmeren.client.view {
					public interface IClientView {
        int getWidth();
        int getHeight();
        void finishLoading();
        void AddScreen(IView screen, Client.ScreenType type);
        void ShowScreen(Client.ScreenType type);
        bool IsScreenVisible(Client.ScreenType type);
        void Update();
        void LateUpdate();
    }
}
