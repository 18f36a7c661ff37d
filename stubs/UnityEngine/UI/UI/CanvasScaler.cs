// Stand-in for Unity's UnityEngine.UI.CanvasScaler: works out the root canvas's scaleFactor from
// Screen.width/height each frame as Unity does (constant pixel size, or scale with screen size by
// match, expand or shrink).
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(Canvas))]
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode
        {
            ConstantPixelSize,
            ScaleWithScreenSize,
            ConstantPhysicalSize
        }

        public enum ScreenMatchMode
        {
            MatchWidthOrHeight = 0,
            Expand = 1,
            Shrink = 2
        }

        private ScaleMode m_UiScaleMode = ScaleMode.ConstantPixelSize;
        private float m_ReferencePixelsPerUnit = 100f;
        private float m_ScaleFactor = 1f;
        private Vector2 m_ReferenceResolution = new Vector2(800f, 600f);
        private ScreenMatchMode m_ScreenMatchMode = ScreenMatchMode.MatchWidthOrHeight;
        private float m_MatchWidthOrHeight;

        private Canvas m_Canvas;

        public ScaleMode uiScaleMode
        {
            get { return m_UiScaleMode; }
            set { m_UiScaleMode = value; }
        }

        public float referencePixelsPerUnit
        {
            get { return m_ReferencePixelsPerUnit; }
            set { m_ReferencePixelsPerUnit = value; }
        }

        public float scaleFactor
        {
            get { return m_ScaleFactor; }
            set { m_ScaleFactor = Mathf.Max(0.01f, value); }
        }

        public Vector2 referenceResolution
        {
            get { return m_ReferenceResolution; }
            set { m_ReferenceResolution = value; }
        }

        public ScreenMatchMode screenMatchMode
        {
            get { return m_ScreenMatchMode; }
            set { m_ScreenMatchMode = value; }
        }

        public float matchWidthOrHeight
        {
            get { return m_MatchWidthOrHeight; }
            set { m_MatchWidthOrHeight = value; }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            m_Canvas = UIComponents.Find<Canvas>(gameObject);
            if (m_Canvas == null)
                m_Canvas = gameObject.AddComponent<Canvas>();
            Handle();
        }

        protected override void OnDisable()
        {
            SetScaleFactor(1f);
            base.OnDisable();
        }

        protected virtual void Update()
        {
            Handle();
        }

        protected virtual void Handle()
        {
            // A world-space canvas is left untouched in this stub, while Unity still sets its
            // dynamic and reference pixels per unit.
            if (m_Canvas == null || !m_Canvas.isRootCanvas || m_Canvas.renderMode == RenderMode.WorldSpace)
                return;

            switch (m_UiScaleMode)
            {
                case ScaleMode.ConstantPixelSize:
                // This stub treats constant physical size like constant pixel size and applies
                // scaleFactor, while Unity works its scale out from the screen's DPI.
                case ScaleMode.ConstantPhysicalSize:
                    SetScaleFactor(m_ScaleFactor);
                    break;
                case ScaleMode.ScaleWithScreenSize:
                    HandleScaleWithScreenSize();
                    break;
            }
        }

        protected virtual void HandleScaleWithScreenSize()
        {
            float width = Screen.width;
            float height = Screen.height;
            float scale = 1f;
            switch (m_ScreenMatchMode)
            {
                case ScreenMatchMode.MatchWidthOrHeight:
                {
                    // Averaged in log space, so a screen twice as wide and half as high at match
                    // 0.5 keeps scale 1.
                    double logWidth = Math.Log(width / m_ReferenceResolution.x, 2);
                    double logHeight = Math.Log(height / m_ReferenceResolution.y, 2);
                    double logWeightedAverage = logWidth + (logHeight - logWidth) * Mathf.Clamp01(m_MatchWidthOrHeight);
                    scale = (float) Math.Pow(2, logWeightedAverage);
                    break;
                }
                case ScreenMatchMode.Expand:
                    scale = Mathf.Min(width / m_ReferenceResolution.x, height / m_ReferenceResolution.y);
                    break;
                case ScreenMatchMode.Shrink:
                    scale = Mathf.Max(width / m_ReferenceResolution.x, height / m_ReferenceResolution.y);
                    break;
            }
            SetScaleFactor(scale);
        }

        protected void SetScaleFactor(float scale)
        {
            // Unity's CanvasScaler makes no such check and passes the computed scale straight to
            // the canvas.
            if (m_Canvas == null || scale <= 0f || float.IsNaN(scale) || float.IsInfinity(scale))
                return;
            m_Canvas.scaleFactor = scale;
        }
    }
}
