/*
 * Declares a view that can be shown, hidden and reparented under a Transform.
 */
using com.selmeren.util;
using UnityEngine;

namespace com.selmeren.client.content.screens.main.game.wfp.view {
    public interface ILFPview {
        void SetVisible(bool visible);
        void SetParent(Transform transform, bool wordPositionStay);
    }
}
