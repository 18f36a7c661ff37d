// Stand-in for Unity's UnityEngine.UI.ScrollRect: content and scrollbars, velocity, and the
// normalized scroll position, which is held as a value (no layout is computed). As in Unity, a
// change of position is reported by onValueChanged in LateUpdate and moves the scrollbars.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        private RectTransform m_Content;
        private Scrollbar m_HorizontalScrollbar;
        private Scrollbar m_VerticalScrollbar;
        private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        private Vector2 m_Velocity;
        private Vector2 m_NormalizedPosition = new Vector2(0f, 1f);
        private Vector2 m_PrevNormalizedPosition = new Vector2(0f, 1f);

        /// <summary>A prefab's scroll view has its content at "Viewport/Content".</summary>
        public RectTransform content
        {
            get
            {
                if (m_Content == null)
                    m_Content = transform.Find("Viewport/Content") as RectTransform;
                return m_Content;
            }
            set { m_Content = value; }
        }

        public Scrollbar horizontalScrollbar
        {
            get { return m_HorizontalScrollbar; }
            set
            {
                if (m_HorizontalScrollbar != null)
                    m_HorizontalScrollbar.onValueChanged.RemoveListener(SetHorizontalNormalizedPosition);
                m_HorizontalScrollbar = value;
                if (m_HorizontalScrollbar != null)
                    m_HorizontalScrollbar.onValueChanged.AddListener(SetHorizontalNormalizedPosition);
            }
        }

        public Scrollbar verticalScrollbar
        {
            get { return m_VerticalScrollbar; }
            set
            {
                if (m_VerticalScrollbar != null)
                    m_VerticalScrollbar.onValueChanged.RemoveListener(SetVerticalNormalizedPosition);
                m_VerticalScrollbar = value;
                if (m_VerticalScrollbar != null)
                    m_VerticalScrollbar.onValueChanged.AddListener(SetVerticalNormalizedPosition);
            }
        }

        public ScrollRectEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        /// <summary>
        /// The velocity is only stored and cleared, and nothing applies it. Unity's ScrollRect
        /// moves its content by the velocity each LateUpdate and slows it by the deceleration rate.
        /// </summary>
        public Vector2 velocity
        {
            get { return m_Velocity; }
            set { m_Velocity = value; }
        }

        public Vector2 normalizedPosition
        {
            get { return m_NormalizedPosition; }
            set
            {
                SetNormalizedPosition(value.x, 0);
                SetNormalizedPosition(value.y, 1);
            }
        }

        public float horizontalNormalizedPosition
        {
            get { return m_NormalizedPosition.x; }
            set { SetNormalizedPosition(value, 0); }
        }

        public float verticalNormalizedPosition
        {
            get { return m_NormalizedPosition.y; }
            set { SetNormalizedPosition(value, 1); }
        }

        private void SetHorizontalNormalizedPosition(float value)
        {
            SetNormalizedPosition(value, 0);
        }

        private void SetVerticalNormalizedPosition(float value)
        {
            SetNormalizedPosition(value, 1);
        }

        /// <summary>
        /// Only the stored value changes here. Unity's ScrollRect moves the content to match, and
        /// derives the position from the content and viewport bounds, so no child moves in this
        /// stub.
        /// </summary>
        protected virtual void SetNormalizedPosition(float value, int axis)
        {
            if (axis == 0)
                m_NormalizedPosition.x = value;
            else
                m_NormalizedPosition.y = value;
        }

        public virtual void StopMovement()
        {
            m_Velocity = Vector2.zero;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (m_HorizontalScrollbar != null)
                m_HorizontalScrollbar.onValueChanged.AddListener(SetHorizontalNormalizedPosition);
            if (m_VerticalScrollbar != null)
                m_VerticalScrollbar.onValueChanged.AddListener(SetVerticalNormalizedPosition);
        }

        protected override void OnDisable()
        {
            if (m_HorizontalScrollbar != null)
                m_HorizontalScrollbar.onValueChanged.RemoveListener(SetHorizontalNormalizedPosition);
            if (m_VerticalScrollbar != null)
                m_VerticalScrollbar.onValueChanged.RemoveListener(SetVerticalNormalizedPosition);
            m_Velocity = Vector2.zero;
            base.OnDisable();
        }

        protected virtual void LateUpdate()
        {
            if (m_NormalizedPosition == m_PrevNormalizedPosition)
                return;
            m_PrevNormalizedPosition = m_NormalizedPosition;
            if (m_HorizontalScrollbar != null)
                m_HorizontalScrollbar.value = Mathf.Clamp01(m_NormalizedPosition.x);
            if (m_VerticalScrollbar != null)
                m_VerticalScrollbar.value = Mathf.Clamp01(m_NormalizedPosition.y);
            m_OnValueChanged.Invoke(m_NormalizedPosition);
        }
    }
}
