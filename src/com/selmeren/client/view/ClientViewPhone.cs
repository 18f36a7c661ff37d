/*
 * Hosts the phone client's screens in one root pane attached to the scene's Main Canvas. Screens
 * are added as panels keyed by their ScreenType name. ShowScreen and IsScreenVisible use that same
 * string key, so a screen must be added before it can be shown.
 */
using System;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using UnityEngine;
using Logger = com.selmeren.util.Logger;
using Object = UnityEngine.Object;

namespace com.selmeren.client.view {
    internal class ClientViewPhone : IClientView {
        private readonly JRootPane rootPane;
        public ClientViewPhone() {
            rootPane = JRootPane.Create();
            // Finds the canvas by name. With false, the pane keeps its local layout rather than
            // its world position, and the stretch anchors below make it fill the canvas.
            rootPane.RectTransform.SetParent(GameObject.Find("Main Canvas").GetComponent<Canvas>().transform, false);
            rootPane.RectTransform.Reset();
            rootPane.RectTransform.SetAnchor(AnchorVertical.Stretch, AnchorHorizontal.Stretch);
        }
        //*** BEGIN CONTENT ***

        public int getWidth() {
            return Screen.width;
        }

        public int getHeight() {
            return Screen.height;
        }

        public void finishLoading() {
            ShowScreen(Client.ScreenType.CONTENT_PANE);
        }

        public void AddScreen(IView screen, Client.ScreenType type) {
            // The IView must also be a Component, or this cast throws.
            rootPane.GetContentPane().AddPanel(((Component) screen).GetComponent<RectTransform>(), type.ToString());
        }

        public void ShowScreen(Client.ScreenType type) {
            rootPane.GetContentPane().ShowPanel(type.ToString());
        }

        public bool IsScreenVisible(Client.ScreenType type) {
            return rootPane.GetContentPane().GetVisibleScreenType() == type.ToString();
        }

        public void Update() {
        }

        public void LateUpdate() {
        }

        //*** END CONTENT ***
    }
}
