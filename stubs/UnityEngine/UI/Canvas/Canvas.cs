// Stand-in for Unity's UnityEngine.Canvas: holds its render settings and sorting. Nothing is
// drawn; each frame a root canvas in screen space sizes its RectTransform to the screen over
// scaleFactor, as the engine does. The stand-in's screen (UnityEngine.UI.ScreenText) prints what
// lies under the root canvases.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        private RenderMode m_RenderMode = RenderMode.ScreenSpaceOverlay;
        private Camera m_WorldCamera;
        private float m_PlaneDistance = 100f;
        private bool m_OverrideSorting;
        private int m_SortingOrder;
        private float m_ScaleFactor = 1f;
        private float m_ReferencePixelsPerUnit = 100f;
        private bool m_PixelPerfect;
        private string m_SortingLayerName = "Default";

        private static readonly List<Canvas> s_Canvases = new List<Canvas>();

        static Canvas()
        {
            EngineLoop.FrameHook += UpdateRootCanvases;
        }

        public Canvas()
        {
            s_Canvases.Add(this);
        }

        /// <summary>Each frame, as the engine does before drawing, root canvases cover the screen.</summary>
        private static void UpdateRootCanvases()
        {
            s_Canvases.RemoveAll(c => c == null);
            foreach (Canvas canvas in s_Canvases.ToArray())
                if (canvas.isActiveAndEnabled)
                    canvas.UpdateRootRect();
        }

        public RenderMode renderMode
        {
            get { return m_RenderMode; }
            set
            {
                m_RenderMode = value;
                UpdateRootRect();
            }
        }

        public Camera worldCamera
        {
            get { return m_WorldCamera; }
            set { m_WorldCamera = value; }
        }

        public float planeDistance
        {
            get { return m_PlaneDistance; }
            set { m_PlaneDistance = value; }
        }

        public bool overrideSorting
        {
            get { return m_OverrideSorting; }
            set { m_OverrideSorting = value; }
        }

        public int sortingOrder
        {
            get { return m_SortingOrder; }
            set { m_SortingOrder = value; }
        }

        public string sortingLayerName
        {
            get { return m_SortingLayerName; }
            set { m_SortingLayerName = value; }
        }

        public bool pixelPerfect
        {
            get { return m_PixelPerfect; }
            set { m_PixelPerfect = value; }
        }

        public float referencePixelsPerUnit
        {
            get { return m_ReferencePixelsPerUnit; }
            set { m_ReferencePixelsPerUnit = value; }
        }

        /// <summary>A nested canvas takes the scale of its root canvas.</summary>
        public float scaleFactor
        {
            get { return isRootCanvas ? m_ScaleFactor : rootCanvas.scaleFactor; }
            set
            {
                if (value <= 0f)
                    return;
                m_ScaleFactor = value;
                UpdateRootRect();
            }
        }

        public bool isRootCanvas
        {
            get { return FindParentCanvas() == null; }
        }

        public Canvas rootCanvas
        {
            get
            {
                Canvas root = this;
                for (Canvas parent = FindParentCanvas(); parent != null; parent = parent.FindParentCanvas())
                    root = parent;
                return root;
            }
        }

        private Canvas FindParentCanvas()
        {
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                var canvas = UI.UIComponents.Find<Canvas>(t.gameObject);
                if (canvas != null)
                    return canvas;
            }
            return null;
        }

        /// <summary>
        /// A root canvas in screen space covers the screen: its size is the screen size over the
        /// scale factor, and it is scaled back up by the scale factor. An overlay canvas sits at
        /// the screen's centre, so its world units are pixels.
        /// </summary>
        private void UpdateRootRect()
        {
            if (m_RenderMode == RenderMode.WorldSpace || !isRootCanvas)
                return;
            var rt = transform as RectTransform;
            if (rt == null)
                return;
            rt.sizeDelta = new Vector2(Screen.width / m_ScaleFactor, Screen.height / m_ScaleFactor);
            rt.localScale = new Vector3(m_ScaleFactor, m_ScaleFactor, m_ScaleFactor);
            if (m_RenderMode == RenderMode.ScreenSpaceOverlay)
                rt.position = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f);
        }
    }
}
