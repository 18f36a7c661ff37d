// Stand-in for TextMesh Pro's TMPro.TMP_Text: holds its text, size and colour; its preferred size
// is a rough estimate from the text (UnityEngine.UI.TextMeasure), since no font asset is
// rasterised.
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        protected string m_text = string.Empty;
        protected float m_fontSize = 36f;
        protected bool m_isRichText = true;

        public virtual string text
        {
            get { return m_text; }
            set { m_text = value ?? string.Empty; }
        }

        public float fontSize
        {
            get { return m_fontSize; }
            set { m_fontSize = value; }
        }

        public bool richText
        {
            get { return m_isRichText; }
            set { m_isRichText = value; }
        }

        public virtual void CalculateLayoutInputHorizontal()
        {
        }

        public virtual void CalculateLayoutInputVertical()
        {
        }

        public virtual float minWidth
        {
            get { return 0f; }
        }

        public override float preferredWidth
        {
            get { return TextMeasure.Width(m_text, m_fontSize, m_isRichText); }
        }

        public virtual float flexibleWidth
        {
            get { return -1f; }
        }

        public virtual float minHeight
        {
            get { return 0f; }
        }

        public override float preferredHeight
        {
            get { return TextMeasure.Height(m_text, m_fontSize, 1f, m_isRichText); }
        }

        public virtual float flexibleHeight
        {
            get { return -1f; }
        }

        public virtual int layoutPriority
        {
            get { return 0; }
        }

        /// <summary>No mesh is built; the preferred sizes always follow the text.</summary>
        public virtual void ForceMeshUpdate()
        {
        }
    }
}
