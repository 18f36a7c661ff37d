// Stand-in for Unity's UnityEngine.UI.HorizontalOrVerticalLayoutGroup: holds spacing and the
// expand flags.
namespace UnityEngine.UI
{
    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        private float m_Spacing;
        private bool m_ChildForceExpandWidth = true;
        private bool m_ChildForceExpandHeight = true;

        /// <summary>
        /// Setting these values in this stub requests no layout rebuild, which Unity's setters do.
        /// </summary>
        public float spacing
        {
            get { return m_Spacing; }
            set { m_Spacing = value; }
        }

        public bool childForceExpandWidth
        {
            get { return m_ChildForceExpandWidth; }
            set { m_ChildForceExpandWidth = value; }
        }

        public bool childForceExpandHeight
        {
            get { return m_ChildForceExpandHeight; }
            set { m_ChildForceExpandHeight = value; }
        }
    }
}
