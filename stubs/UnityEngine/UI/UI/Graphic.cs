// Stand-in for Unity's UnityEngine.UI.Graphic: the base of the drawn UI elements. It holds colour,
// material and raycastTarget; nothing is drawn or laid out.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        private static Material s_DefaultUI;

        protected Material m_Material;

        private Color m_Color = Color.white;

        private bool m_RaycastTarget = true;

        private RectTransform m_RectTransform;

        public static Material defaultGraphicMaterial
        {
            get
            {
                if (s_DefaultUI == null)
                    s_DefaultUI = Resources.Load<Material>("UI/Default");
                return s_DefaultUI;
            }
        }

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public virtual bool raycastTarget
        {
            get { return m_RaycastTarget; }
            set { m_RaycastTarget = value; }
        }

        public RectTransform rectTransform
        {
            get
            {
                if (m_RectTransform == null)
                    m_RectTransform = transform as RectTransform;
                return m_RectTransform;
            }
        }

        public Canvas canvas
        {
            get { return UIComponents.FindInParents<Canvas>(gameObject); }
        }

        public virtual Material defaultMaterial
        {
            get { return defaultGraphicMaterial; }
        }

        public virtual Material material
        {
            get { return m_Material != null ? m_Material : defaultMaterial; }
            set { m_Material = value; }
        }

        /// <summary>
        /// Not a member of Unity's Graphic, which leaves it to ILayoutElement: the project reads
        /// the preferred size of any label through Graphic. A graphic with no content has none.
        /// </summary>
        public virtual float preferredWidth
        {
            get { return 0f; }
        }

        public virtual float preferredHeight
        {
            get { return 0f; }
        }

        public virtual void SetNativeSize()
        {
        }

        public virtual void SetAllDirty()
        {
        }

        public virtual void SetLayoutDirty()
        {
        }

        public virtual void SetVerticesDirty()
        {
        }

        public virtual void SetMaterialDirty()
        {
        }
    }
}
