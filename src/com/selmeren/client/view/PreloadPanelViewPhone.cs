/*
 * Drives a preload screen built from a prefab, with a status text and a progress slider whose
 * references are set through the serialized fields. Create gives the panel its own Canvas with a
 * high sorting order, so it draws over canvases with a lower order, and activates it before
 * returning.
 */
using System;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.gui.scripts;
using com.selmeren.util;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Logger = com.selmeren.util.Logger;
using Object = UnityEngine.Object;

namespace com.selmeren.client.view {
    internal class PreloadPanelViewPhone : RectTransformPanel, IPreloadPanelView, IView {
        public static PreloadPanelViewPhone Create() {
            var panel = Env.GetPrefab2("PreloadPanel/PreloadPanel", false).GetComponent<PreloadPanelViewPhone>();
            var parentCanvas = panel.gameObject.AddComponent<Canvas>();
            parentCanvas.sortingOrder = 2900;
            parentCanvas.gameObject.AddComponent<OverrideSortingBugFixer>();
            panel.gameObject.SetActive(true);
            return panel;
        }

        public void SetVisible(bool visible) {
            ComponentExtensions.SetVisible(this, visible);
        }

        public bool IsVisible() {
            return this.IsVisibleInHierarchy();
        }

        public void SetStatus(string text) {
            status.text = text;
        }

        public void SetValue(int value) {
            // Takes a percentage, so 50 becomes 0.5f. The float divisor avoids integer division,
            // which would give 0 for every value below 100.
            progressBar.value = value / 100.0f;
        }

        public void SetProgressbarVisible(bool visible) {
            progressBar.SetVisible(visible);
        }
        
        [SerializeField] private Slider progressBar;
        [SerializeField] private TextMeshProUGUI status;
    }
}
