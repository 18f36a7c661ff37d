// Stand-in for Unity's UnityEngine.UI.Text: holds its text and font settings; its preferred size
// is a rough estimate from the text (UnityEngine.UI.TextMeasure), since nothing is rasterised.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic, ILayoutElement
    {
        private string m_Text = string.Empty;
        private Font m_Font;
        private int m_FontSize = 14;
        private FontStyle m_FontStyle = FontStyle.Normal;
        private TextAnchor m_Alignment = TextAnchor.UpperLeft;
        private float m_LineSpacing = 1f;
        private bool m_RichText = true;

        public virtual string text
        {
            get { return m_Text; }
            // The setters only store their values. Unity's Text also marks its vertices and layout
            // dirty on a change, so no mesh or layout rebuild follows here.
            set { m_Text = value ?? string.Empty; }
        }

        public Font font
        {
            get { return m_Font; }
            set { m_Font = value; }
        }

        public int fontSize
        {
            get { return m_FontSize; }
            set { m_FontSize = value; }
        }

        public FontStyle fontStyle
        {
            get { return m_FontStyle; }
            set { m_FontStyle = value; }
        }

        public TextAnchor alignment
        {
            get { return m_Alignment; }
            set { m_Alignment = value; }
        }

        public float lineSpacing
        {
            get { return m_LineSpacing; }
            set { m_LineSpacing = value; }
        }

        public bool supportRichText
        {
            get { return m_RichText; }
            set { m_RichText = value; }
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
            get { return TextMeasure.Width(m_Text, m_FontSize, m_RichText); }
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
            get { return TextMeasure.Height(m_Text, m_FontSize, m_LineSpacing, m_RichText); }
        }

        public virtual float flexibleHeight
        {
            get { return -1f; }
        }

        public virtual int layoutPriority
        {
            get { return 0; }
        }
    }
}
