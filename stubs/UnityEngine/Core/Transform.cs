// Stand-in for UnityEngine.Transform (Unity engine): position, rotation and scale of an object,
// and the scene hierarchy (parent, ordered children, Find by name or a/b/c path).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		internal Vector3 m_LocalPosition = Vector3.zero;
		internal Quaternion m_LocalRotation = Quaternion.identity;
		internal Vector3 m_LocalScale = Vector3.one;

		// --- hierarchy ---

		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value, true); }
		}

		public int childCount { get { return m_Children.Count; } }

		public Transform GetChild(int index)
		{
			if (index < 0 || index >= m_Children.Count)
				throw new UnityException("Transform child out of bounds");
			return m_Children[index];
		}

		public void SetParent(Transform p) { SetParent(p, true); }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			if ((object)p == (object)m_Parent) return;
			if ((object)p != null)
				for (Transform t = p; (object)t != null; t = t.m_Parent)
					if ((object)t == this)
					{
						Debug.LogError("Cannot make a transform a child of itself or of its own descendant.");
						return;
					}
			Vector3 worldPos = Vector3.zero;
			Quaternion worldRot = Quaternion.identity;
			Vector3 worldScale = Vector3.one;
			if (worldPositionStays)
			{
				worldPos = position;
				worldRot = rotation;
				worldScale = lossyScale;
			}
			GameObject go = gameObject;
			bool wasActive = go.activeInHierarchy;
			Detach();
			if ((object)p != null)
				AttachTo(p);
			else if (!go.m_IsAsset)
				SceneRegistry.AddRoot(go);
			if (worldPositionStays)
			{
				rotation = worldRot;
				Vector3 ps = (object)m_Parent != null ? m_Parent.lossyScale : Vector3.one;
				m_LocalScale = new Vector3(Div(worldScale.x, ps.x), Div(worldScale.y, ps.y), Div(worldScale.z, ps.z));
				position = worldPos;
			}
			bool nowActive = go.activeInHierarchy;
			if (wasActive != nowActive)
				Lifecycle.ActiveChanged(go, nowActive);
		}

		private static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		/// Takes the transform out of its parent's children or the scene's roots.
		internal void Detach()
		{
			if ((object)m_Parent != null)
			{
				m_Parent.m_Children.Remove(this);
				m_Parent = null;
			}
			else
				SceneRegistry.RemoveRoot(gameObject);
		}

		/// Adds the transform as the last child of p; nothing else.
		internal void AttachTo(Transform p)
		{
			m_Parent = p;
			p.m_Children.Add(this);
		}

		public int GetSiblingIndex()
		{
			if ((object)m_Parent != null)
				return m_Parent.m_Children.IndexOf(this);
			return SceneRegistry.RootIndex(gameObject);
		}

		public void SetSiblingIndex(int index)
		{
			List<Transform> list = (object)m_Parent != null ? m_Parent.m_Children : null;
			if (list == null)
			{
				SceneRegistry.SetRootIndex(gameObject, index);
				return;
			}
			list.Remove(this);
			if (index < 0) index = 0;
			if (index > list.Count) index = list.Count;
			list.Insert(index, this);
		}

		public void SetAsFirstSibling() { SetSiblingIndex(0); }

		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

		/// Finds a child by name, or a descendant by a "a/b/c" path, among active and inactive
		/// children. On an object made from a placeholder prefab, a missing child is made.
		public Transform Find(string n)
		{
			if (n == null) throw new ArgumentNullException("name");
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in t.m_Children)
					if (c.gameObject.name == part && !c.m_Destroyed)
					{
						next = c;
						break;
					}
				// Unity's Find returns null for a missing child and never creates one; only this
				// stub builds the child for placeholder objects.
				if ((object)next == null && t.gameObject.m_PlaceholderDepth >= 0)
					next = Placeholders.MakeChild(t.gameObject, part).transform;
				if ((object)next == null)
					return null;
				t = next;
			}
			return t;
		}

		[Obsolete("FindChild has been deprecated. Use Find instead (UnityUpgradable) -> Find([mscorlib] System.String)", false)]
		public Transform FindChild(string n) { return Find(n); }

		/// <summary>
		/// Unity's enumerator reads children live by index, so reparenting during a foreach changes
		/// what it visits; this stub walks a copy taken when the loop starts.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return new List<Transform>(m_Children).GetEnumerator();
		}

		// --- local and world placement ---

		public virtual Vector3 localPosition
		{
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; }
		}

		public Quaternion localRotation
		{
			get { return m_LocalRotation; }
			set { m_LocalRotation = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return m_LocalRotation.eulerAngles; }
			set { m_LocalRotation = Quaternion.Euler(value); }
		}

		public Vector3 localScale
		{
			get { return m_LocalScale; }
			set { m_LocalScale = value; }
		}

		public Vector3 position
		{
			get { return (object)m_Parent != null ? m_Parent.TransformPoint(localPosition) : localPosition; }
			set { localPosition = (object)m_Parent != null ? m_Parent.InverseTransformPoint(value) : value; }
		}

		public Quaternion rotation
		{
			get { return (object)m_Parent != null ? m_Parent.rotation * m_LocalRotation : m_LocalRotation; }
			set { localRotation = (object)m_Parent != null ? Quaternion.Inverse(m_Parent.rotation) * value : value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		/// <summary>
		/// Unity exposes lossyScale as a public read-only property; here it is internal, so code
		/// outside the stub can't read it.
		/// </summary>
		internal Vector3 lossyScale
		{
			get { return (object)m_Parent != null ? Vector3.Scale(m_Parent.lossyScale, m_LocalScale) : m_LocalScale; }
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = m_LocalRotation * Vector3.Scale(m_LocalScale, p) + localPosition;
			return (object)m_Parent != null ? m_Parent.TransformPoint(v) : v;
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = (object)m_Parent != null ? m_Parent.InverseTransformPoint(p) : p;
			v = Quaternion.Inverse(m_LocalRotation) * (v - localPosition);
			return new Vector3(Div(v.x, m_LocalScale.x), Div(v.y, m_LocalScale.y), Div(v.z, m_LocalScale.z));
		}

		/// Instantiate: the local placement of src.
		internal virtual void CopyPlacement(Transform src)
		{
			m_LocalPosition = src.m_LocalPosition;
			m_LocalRotation = src.m_LocalRotation;
			m_LocalScale = src.m_LocalScale;
		}

		internal override void DestroyNow()
		{
			Debug.LogError("Destroying the transform component is not allowed; destroy the game object instead.");
		}
	}
}
