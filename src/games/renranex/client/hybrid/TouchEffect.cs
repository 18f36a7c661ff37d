/*
 * Owns one trail instance parented under the canvas root. The game must call Update every frame;
 * it polls Unity mouse input directly and, on release, starts a delayed-hide coroutine through
 * Env.
 */
using UnityEngine;
using com.selmeren.util;
using com.selmeren.client;
using System.Collections;

namespace games.renranex.client.hybrid
{
    /// <summary>
    /// Shows the touch trail at the pointer while the primary button is held, and hides it a
    /// moment after the button is released.
    /// </summary>
    public class TouchEffect
    {
        RectTransform rootObject;
        Camera camera;
        Canvas canvas;
        Coroutine coroutine;

        public TouchEffect()
        {
            rootObject = Env.GetPrefab2("particles/touch_trail").GetComponent<RectTransform>();
            rootObject.SetVisible(false);
            // Passing false keeps the prefab's local layout instead of preserving its world
            // position when reparented.
            rootObject.transform.SetParent(MyCanvasScaler.RootTransform, false);
            camera = Camera.main;
            // The canvas is looked up by the name "Main Canvas", so a canvas with that name must
            // exist when this is constructed.
            canvas = GameObject.Find("Main Canvas").GetComponent<Canvas>();
        }
        public void Update(float dt)
        {
            if (Input.GetMouseButton(0))
            {
                Vector2 mouseRelatedWithCanvas;

                // Converts the screen pointer into the canvas rectangle's local space using the
                // canvas's own camera; TransformPoint then turns that back into a world position
                // for the trail.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(
                    (RectTransform)canvas.transform, 
                    Input.mousePosition, 
                    canvas.worldCamera,
                    out mouseRelatedWithCanvas
                );
                var worldpoint = canvas.transform.TransformPoint(mouseRelatedWithCanvas);
                SetPosition(worldpoint);
                rootObject.SetVisible(false);
                rootObject.SetVisible(true);
            }
            else if (Input.GetMouseButtonUp(0))
            {
                // GetMouseButtonUp is true only on the release frame, so each release starts one
                // hide coroutine.
                coroutine = Env.StartCoroutine(DelayedHide(0.5f));
            }
        }
        IEnumerator DelayedHide(float t)
        {
            yield return new WaitForSeconds(t);
            rootObject.SetVisible(false);
        }
        void SetPosition(Vector3 newPosition)
        {
            // Keeps the trail's current depth so only x and y follow the pointer.
            newPosition.z = rootObject.transform.position.z;
            rootObject.transform.position = newPosition;
        }
    }
}
