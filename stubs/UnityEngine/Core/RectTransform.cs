// Stand-in for UnityEngine.RectTransform (Unity engine): a Transform with a rectangle placed by
// anchors, pivot, anchored position and size delta. Every GameObject of the stand-in has one.
// The rectangle follows the parent's rectangle as in Unity; nothing is laid out or drawn.
using System;

namespace UnityEngine
{
	public sealed class RectTransform : Transform
	{
		private Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
		private Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
		private Vector2 m_AnchoredPosition = Vector2.zero;
		/// <summary>
		/// Unlike Unity, changing anchors, pivot, size or position here sends no
		/// OnRectTransformDimensionsChange message to the object's components, and rect is simply
		/// worked out again on each read.
		/// </summary>
		private Vector2 m_SizeDelta = new Vector2(100f, 100f);
		private Vector2 m_Pivot = new Vector2(0.5f, 0.5f);
		private float m_LocalZ;

		private RectTransform ParentRect { get { return m_Parent as RectTransform; } }

		private Vector2 ParentSize
		{
			get
			{
				RectTransform p = ParentRect;
				return (object)p == null ? Vector2.zero : p.rect.size;
			}
		}

		/// The point in the parent's local space that anchoredPosition is measured from.
		private Vector2 AnchorReference
		{
			get
			{
				RectTransform p = ParentRect;
				if ((object)p == null) return Vector2.zero;
				Rect pr = p.rect;
				Vector2 a = new Vector2(Mathf.LerpUnclamped(m_AnchorMin.x, m_AnchorMax.x, m_Pivot.x), Mathf.LerpUnclamped(m_AnchorMin.y, m_AnchorMax.y, m_Pivot.y));
				return new Vector2(pr.xMin + pr.width * a.x, pr.yMin + pr.height * a.y);
			}
		}

		public override Vector3 localPosition
		{
			get
			{
				Vector2 r = AnchorReference;
				return new Vector3(r.x + m_AnchoredPosition.x, r.y + m_AnchoredPosition.y, m_LocalZ);
			}
			set
			{
				Vector2 r = AnchorReference;
				m_AnchoredPosition = new Vector2(value.x - r.x, value.y - r.y);
				m_LocalZ = value.z;
			}
		}

		public Rect rect
		{
			get
			{
				Vector2 ps = ParentSize;
				Vector2 size = new Vector2(m_SizeDelta.x + ps.x * (m_AnchorMax.x - m_AnchorMin.x), m_SizeDelta.y + ps.y * (m_AnchorMax.y - m_AnchorMin.y));
				return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
			}
		}

		public Vector2 anchorMin { get { return m_AnchorMin; } set { m_AnchorMin = value; } }
		public Vector2 anchorMax { get { return m_AnchorMax; } set { m_AnchorMax = value; } }
		public Vector2 anchoredPosition { get { return m_AnchoredPosition; } set { m_AnchoredPosition = value; } }

		public Vector3 anchoredPosition3D
		{
			get { return new Vector3(m_AnchoredPosition.x, m_AnchoredPosition.y, m_LocalZ); }
			set { m_AnchoredPosition = new Vector2(value.x, value.y); m_LocalZ = value.z; }
		}

		public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }
		public Vector2 pivot { get { return m_Pivot; } set { m_Pivot = value; } }

		public Vector2 offsetMin
		{
			get { return m_AnchoredPosition - Vector2.Scale(m_SizeDelta, m_Pivot); }
			set
			{
				Vector2 offset = value - offsetMin;
				m_SizeDelta -= offset;
				m_AnchoredPosition += Vector2.Scale(offset, Vector2.one - m_Pivot);
			}
		}

		public Vector2 offsetMax
		{
			get { return m_AnchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot); }
			set
			{
				Vector2 offset = value - offsetMax;
				m_SizeDelta += offset;
				m_AnchoredPosition += Vector2.Scale(offset, m_Pivot);
			}
		}

		internal override void CopyPlacement(Transform src)
		{
			base.CopyPlacement(src);
			RectTransform r = src as RectTransform;
			if ((object)r == null) return;
			m_AnchorMin = r.m_AnchorMin;
			m_AnchorMax = r.m_AnchorMax;
			m_AnchoredPosition = r.m_AnchoredPosition;
			m_SizeDelta = r.m_SizeDelta;
			m_Pivot = r.m_Pivot;
			m_LocalZ = r.m_LocalZ;
		}
	}
}
