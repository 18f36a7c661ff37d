// Stand-in for Unity's UnityEngine.UI.ContentSizeFitter: holds its fit modes (no size is
// computed).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Fit modes resize nothing here; Unity sizes the RectTransform to its content.
    /// </summary>
    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode
        {
            Unconstrained,
            MinSize,
            PreferredSize
        }

        private FitMode m_HorizontalFit = FitMode.Unconstrained;
        private FitMode m_VerticalFit = FitMode.Unconstrained;

        public FitMode horizontalFit
        {
            get { return m_HorizontalFit; }
            set { m_HorizontalFit = value; }
        }

        public FitMode verticalFit
        {
            get { return m_VerticalFit; }
            set { m_VerticalFit = value; }
        }
    }
}
