// Stand-in for UnityEngine.GameObject (Unity engine): an object of the one scene, with a
// RectTransform and its components. new GameObject(name) is a root object of the scene.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly RectTransform m_Transform;
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		/// A root that is an asset (a prefab from Resources): not in the scene, runs nothing.
		internal bool m_IsAsset;
		internal bool m_DontDestroyOnLoad;
		/// -1 for an ordinary object; otherwise the object was made from a placeholder prefab,
		/// at this depth below the prefab's root (see Placeholders).
		internal int m_PlaceholderDepth = -1;
		internal PrefabSheet m_Sheet;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, null, false)
		{
		}

		/// Makes an object under parent (or a root, or an asset root), running nothing yet.
		internal GameObject(string name, Transform parent, bool asset)
		{
			this.name = name;
			m_IsAsset = asset && (object)parent == null;
			m_Transform = (RectTransform)Components.Create(typeof(RectTransform), this);
			m_Components.Add(m_Transform);
			if ((object)parent != null)
				m_Transform.AttachTo(parent);
			else if (!m_IsAsset)
				SceneRegistry.AddRoot(this);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				if (m_Destroyed || !m_ActiveSelf) return false;
				Transform p = m_Transform.m_Parent;
				if ((object)p == null) return !m_IsAsset;
				return p.gameObject.activeInHierarchy;
			}
		}

		/// True when the object belongs to the scene (its root is not an asset).
		internal bool InScene
		{
			get
			{
				Transform t = m_Transform;
				while ((object)t.m_Parent != null) t = t.m_Parent;
				return !t.gameObject.m_IsAsset;
			}
		}

		public void SetActive(bool value)
		{
			if (m_Destroyed || m_ActiveSelf == value) return;
			bool was = activeInHierarchy;
			m_ActiveSelf = value;
			bool now = activeInHierarchy;
			if (was != now)
				Lifecycle.ActiveChanged(this, now);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			return Components.Add(this, componentType, true);
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		/// On an object made from a placeholder prefab, a missing component is made.
		public Component GetComponent(Type type)
		{
			Component c = Components.Find(this, type);
			if ((object)c == null && m_PlaceholderDepth >= 0 && !m_Destroyed)
				c = Placeholders.MakeComponent(this, type);
			return c;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			Components.Collect(this, typeof(T), list);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

		/// On an object made from a placeholder prefab, a missing component is made on the
		/// object itself.
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			Component c = Components.FindInChildren(this, typeof(T), includeInactive);
			if ((object)c == null && m_PlaceholderDepth >= 0 && !m_Destroyed)
				c = Placeholders.MakeComponent(this, typeof(T));
			return (T)(object)c;
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			Components.CollectInChildren(this, typeof(T), includeInactive, list);
			return list.ToArray();
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
			{
				GameObject go = t.gameObject;
				if (!go.activeInHierarchy && go.InScene) continue;
				Component c = Components.Find(go, typeof(T));
				if ((object)c != null)
					return (T)(object)c;
			}
			return default(T);
		}

		/// Calls the method of that name on every script of the object that has it, as Unity does
		/// (a device plugin's answer comes this way).
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in m_Components.ToArray())
				if (c is MonoBehaviour mb)
					Messages.Call(mb, methodName, value);
		}

		/// An active object of the scene by name, or by a path "a/b/c".
		public static GameObject Find(string name)
		{
			return SceneRegistry.Find(name);
		}

		internal override void DestroyNow()
		{
			Lifecycle.DestroyGameObject(this);
		}
	}
}
