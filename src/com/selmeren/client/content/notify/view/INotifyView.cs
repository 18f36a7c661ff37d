/*
 * Declares a notification view that fades in and out, can be interrupted, reports its size, takes
 * a position and alpha, and can be disposed.
 */
using UnityEngine;
using com.selmeren.util;

namespace com.selmeren.client.content.notify.view {
					public interface INotifyView : IView {
        void Dispose();
        int getHeight();
        int getWidth();
        void StartFadeInEffect();
        void StartFadeOutEffect();
        void StopFadeOutEffect();
        void Interrupt();
        void SetAlphaStatic(float value);
        void StopAnimateAlpha();
        bool hasParent();
        void setLocation(int x, int y);
    }
}
