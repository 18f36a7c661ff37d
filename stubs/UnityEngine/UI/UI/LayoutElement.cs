// Stand-in for Unity's UnityEngine.UI.LayoutElement: holds the sizes it overrides (-1 for none).
// No layout is computed.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class LayoutElement : UIBehaviour, ILayoutElement
    {
        private bool m_IgnoreLayout;
        private float m_MinWidth = -1f;
        private float m_MinHeight = -1f;
        private float m_PreferredWidth = -1f;
        private float m_PreferredHeight = -1f;
        private float m_FlexibleWidth = -1f;
        private float m_FlexibleHeight = -1f;
        private int m_LayoutPriority = 1;

        public virtual bool ignoreLayout
        {
            get { return m_IgnoreLayout; }
            set { m_IgnoreLayout = value; }
        }

        public virtual void CalculateLayoutInputHorizontal()
        {
        }

        public virtual void CalculateLayoutInputVertical()
        {
        }

        /// <summary>
        /// These setters only store the value. Unity's LayoutElement also marks the parent layout
        /// for rebuild when a value changes, so nothing is resized here.
        /// </summary>
        public virtual float minWidth
        {
            get { return m_MinWidth; }
            set { m_MinWidth = value; }
        }

        public virtual float minHeight
        {
            get { return m_MinHeight; }
            set { m_MinHeight = value; }
        }

        public virtual float preferredWidth
        {
            get { return m_PreferredWidth; }
            set { m_PreferredWidth = value; }
        }

        public virtual float preferredHeight
        {
            get { return m_PreferredHeight; }
            set { m_PreferredHeight = value; }
        }

        public virtual float flexibleWidth
        {
            get { return m_FlexibleWidth; }
            set { m_FlexibleWidth = value; }
        }

        public virtual float flexibleHeight
        {
            get { return m_FlexibleHeight; }
            set { m_FlexibleHeight = value; }
        }

        public virtual int layoutPriority
        {
            get { return m_LayoutPriority; }
            set { m_LayoutPriority = value; }
        }
    }
}
