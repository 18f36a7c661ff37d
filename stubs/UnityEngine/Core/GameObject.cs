// Stand-in for UnityEngine.GameObject (Unity engine): an object of the one scene, with a
// RectTransform and its components. new GameObject(name) is a root object of the scene.
using System;
using System.Collections.Generic;
using System.Reflection;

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
		private string m_Tag = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, null, false)
		{
		}

		public GameObject(string name, params Type[] components) : this(name, null, false)
		{
			if (components != null)
				foreach (Type t in components)
					AddComponent(t);
		}

		/// Makes an object under parent (or a root, or an asset root), running nothing yet.
		internal GameObject(string name, Transform parent, bool asset)
		{
			this.name = name;
			m_IsAsset = asset && parent == null;
			m_Transform = (RectTransform)Components.Create(typeof(RectTransform), this);
			m_Components.Add(m_Transform);
			if ((object)parent != null)
				m_Transform.AttachTo(parent);
			else if (!m_IsAsset)
				SceneRegistry.AddRoot(this);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }

		public string tag
		{
			get { return m_Tag; }
			set { m_Tag = string.IsNullOrEmpty(value) ? "Untagged" : value; }
		}

		public int layer { get; set; }
		public bool isStatic { get; set; }

		public SceneManagement.Scene scene { get { return SceneManagement.SceneManager.GetActiveScene(); } }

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

		[Obsolete("gameObject.active is obsolete. Use GameObject.SetActive(), GameObject.activeSelf or GameObject.activeInHierarchy.")]
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public bool CompareTag(string tag) { return m_Tag == tag; }

		// --- components ---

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

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (type.IsInstanceOfType(c) && !c.m_Destroyed)
					return c;
			if (m_PlaceholderDepth >= 0 && !m_Destroyed)
				return Placeholders.MakeComponent(this, type);
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && (c.GetType().Name == type || c.GetType().FullName == type))
					return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			Components.Collect(this, typeof(T), list);
			return list.ToArray();
		}

		public void GetComponents<T>(List<T> results)
		{
			results.Clear();
			Components.Collect(this, typeof(T), results);
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> list = new List<Component>();
			Components.Collect(this, type, list);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
		}

		public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }

		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			Component c = Components.FindInChildren(this, type, includeInactive);
			if ((object)c == null && m_PlaceholderDepth >= 0 && !m_Destroyed)
				c = Placeholders.MakeComponent(this, type);
			return c;
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			Components.CollectInChildren(this, typeof(T), includeInactive, list);
			return list.ToArray();
		}

		public void GetComponentsInChildren<T>(List<T> results) { GetComponentsInChildren(false, results); }

		public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
		{
			results.Clear();
			Components.CollectInChildren(this, typeof(T), includeInactive, results);
		}

		public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }

		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> list = new List<Component>();
			Components.CollectInChildren(this, type, includeInactive, list);
			return list.ToArray();
		}

		public T GetComponentInParent<T>() { return GetComponentInParent<T>(false); }

		public T GetComponentInParent<T>(bool includeInactive)
		{
			return (T)(object)GetComponentInParent(typeof(T), includeInactive);
		}

		public Component GetComponentInParent(Type type) { return GetComponentInParent(type, false); }

		public Component GetComponentInParent(Type type, bool includeInactive)
		{
			for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
			{
				GameObject go = t.gameObject;
				if (!includeInactive && !go.activeInHierarchy && go.InScene) continue;
				foreach (Component c in go.m_Components)
					if (type.IsInstanceOfType(c) && !c.m_Destroyed)
						return c;
			}
			return null;
		}

		public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }

		public T[] GetComponentsInParent<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
			{
				GameObject go = t.gameObject;
				if (!includeInactive && !go.activeInHierarchy && go.InScene) continue;
				Components.Collect(go, typeof(T), list);
			}
			return list.ToArray();
		}

		// --- messages ---

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = Messages.Send(this, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, object value) { SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver); }

		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
				received |= Messages.Send(t.gameObject, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			bool received = Broadcast(this, methodName, parameter);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		private static bool Broadcast(GameObject go, string methodName, object parameter)
		{
			if (!go.activeInHierarchy) return false;
			bool received = Messages.Send(go, methodName, parameter);
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
				received |= Broadcast(child.gameObject, methodName, parameter);
			return received;
		}

		// --- finding ---

		public static GameObject Find(string name)
		{
			return SceneRegistry.Find(name);
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in SceneRegistry.AllObjects(false))
				if (go.m_Tag == tag)
					return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in SceneRegistry.AllObjects(false))
				if (go.m_Tag == tag)
					list.Add(go);
			return list.ToArray();
		}

		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject go = new GameObject(type.ToString());
			go.AddComponent<MeshRenderer>();
			return go;
		}

		internal override void DestroyNow()
		{
			Lifecycle.DestroyGameObject(this);
		}
	}
}
