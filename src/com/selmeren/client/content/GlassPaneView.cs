/*
 * Modal overlay layer: a screen-space camera canvas with sorting order 3000, placed under the Main
 * Canvas. It holds a half-transparent black image that also works as a button. Dialogs are
 * parented under it with Add and detached with Remove. SetAfterComponent moves the dim image to
 * the sibling slot just before a given dialog. SetFullScreen hides the dim image and moves the
 * JRootPane object far back along z while full screen is active.
 */
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content
{
    public class GlassPaneView : RectTransformPanel
    {
        UnityEngine.UI.Image glassImage;
        Button glassButton;
        bool fullScreenActive;

        public GlassPaneView(){}

        public static GlassPaneView Create(Client client)
        {
            var c = GameObjectUtils.CreateWithComponent<GlassPaneView>();
            var canvas = c.gameObject.AddComponent<Canvas>();
            // Override sorting with order 3000 lets this layer sort independently of its parent
            // canvas.
            canvas.sortingOrder = 3000;
            canvas.renderMode = RenderMode.ScreenSpaceCamera;
            canvas.worldCamera = Camera.main;
            // The canvas is placed 1000 units in front of the main camera.
            canvas.planeDistance = 1000;
            c.gameObject.AddComponent<GraphicRaycaster>();
            // A GameObject named "Main Canvas" must exist, because its transform is used without a
            // null check.
            var mainCanvas = GameObject.Find("Main Canvas").transform as RectTransform;
            mainCanvas.AddChildAndReset(c.RectTransform, AnchorVertical.Stretch, AnchorHorizontal.Stretch);
            canvas.overrideSorting = true;
            var glassPane = GameObjectUtils.CreateWithComponent<UnityEngine.UI.Image>();
            glassPane.material = Resources.Load<Material>("materials/common/UI-Fast");
            c.glassImage = glassPane;
            c.RectTransform.AddChildAndReset(glassPane.rectTransform, AnchorVertical.Stretch, AnchorHorizontal.Stretch);
            // The layer starts hidden. The dim colour is black with alpha 128 out of 255, which is
            // about half opacity.
            c.SetVisible(false);
            c.glassImage.color = new Color32(0, 0, 0, 128);

            var nonDrawingGraphic = GameObjectUtils.CreateWithComponent<NonDrawingGraphic>();
            glassPane.rectTransform.AddChildAndReset(nonDrawingGraphic.rectTransform, AnchorVertical.Stretch, AnchorHorizontal.Stretch);

            // No click listener is attached here; callers reach the button through GetGlassButton.
            c.glassButton = glassPane.gameObject.AddComponent<Button>();
            c.glassButton.targetGraphic = glassPane;
            return c;
        }

        public void SetVisible(bool visible)
        {
            ComponentExtensions.SetVisible(this, visible);
        }

        public void Add(IInternalDialog dialog)
        {
            // Only InternalDialog3D implementations work here; any other IInternalDialog fails
            // this cast with an InvalidCastException.
            var dialog3D = (InternalDialog3D) dialog;
            var rectTransform = dialog3D.GetComponent<RectTransform>();
            rectTransform.SetParent(RectTransform, false);
            rectTransform.anchoredPosition = Vector2.zero;
            dialog3D.SetVisible(true);
        }

        public void Remove(IInternalDialog dialog)
        {
            var dialog3D = (InternalDialog3D)dialog;
            dialog3D.SetVisible(false);
            dialog3D.transform.Remove();
        }

        public void SetAfterComponent(IInternalDialog component)
        {
            // For example, a dialog at sibling index 3 moves the dim image to index 2. The image
            // is also re-enabled in case full screen had turned it off.
            glassImage.rectTransform.SetSiblingIndex(((InternalDialog3D) component).RectTransform.GetSiblingIndex() - 1);
            glassImage.enabled = true;
        }

        public void Reset()
        {
            // Moves the dim image back to the first child slot, ahead of every dialog in sibling
            // order.
            glassImage.rectTransform.SetSiblingIndex(0);
        }

        public Button GetGlassButton()
        {
            return glassButton;
        }

        public void SetFullScreen(bool fullScreen)
        {
            if (fullScreen)
            {
                fullScreenActive = true;
                glassImage.enabled = false;
                SetJRootPaneVisible(false);
            }
            else if (!fullScreen && fullScreenActive)
            {
                fullScreenActive = false;
                glassImage.enabled = true;
                SetJRootPaneVisible(true);
            }
        }

        void SetJRootPaneVisible(bool visible)
        {
            var jRootPane = GameObject.Find("JRootPane");
            // JRootPane stays active while hidden. Its local z is set to -32000, then set back to
            // 0 when it is shown again.
            jRootPane.transform.SetLocalZ(visible ? 0 : -32000);
        }
    }
}
