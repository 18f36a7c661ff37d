// Part of the Unity engine stand-in (no Unity counterpart): the one scene's root objects, in
// order, and the searches over them (GameObject.Find, FindObjectsOfType).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class SceneRegistry
	{
		internal static readonly List<GameObject> s_Roots = new List<GameObject>();

		internal static void AddRoot(GameObject go)
		{
			if (!s_Roots.Contains(go))
				s_Roots.Add(go);
		}

		internal static void RemoveRoot(GameObject go)
		{
			s_Roots.Remove(go);
		}

		internal static int RootIndex(GameObject go)
		{
			int i = s_Roots.IndexOf(go);
			return i < 0 ? 0 : i;
		}

		internal static void SetRootIndex(GameObject go, int index)
		{
			if (!s_Roots.Remove(go)) return;
			if (index < 0) index = 0;
			if (index > s_Roots.Count) index = s_Roots.Count;
			s_Roots.Insert(index, go);
		}

		/// Every object of the scene, parents before children, in sibling order.
		internal static IEnumerable<GameObject> AllObjects(bool includeInactive)
		{
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject root in s_Roots.ToArray())
				Collect(root, includeInactive, all);
			return all;
		}

		private static void Collect(GameObject go, bool includeInactive, List<GameObject> into)
		{
			if (go.m_Destroyed || (!includeInactive && !go.m_ActiveSelf))
				return;
			into.Add(go);
			foreach (Transform child in go.m_Transform.m_Children)
				Collect(child.gameObject, includeInactive, into);
		}

		internal static IEnumerable<Object> AllObjectsOfType(Type type, bool includeInactive)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in AllObjects(includeInactive))
			{
				if (type.IsInstanceOfType(go))
					found.Add(go);
				foreach (Component c in go.m_Components)
					if (type.IsInstanceOfType(c) && !c.m_Destroyed)
						found.Add(c);
			}
			return found;
		}

		/// GameObject.Find: an active object by name, or by a path "a/b/c" (the last names of
		/// its chain of parents); a leading "/" anchors the path at a root.
		internal static GameObject Find(string name)
		{
			if (name == null) throw new ArgumentNullException("name");
			bool rooted = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in AllObjects(false))
			{
				if (go.name != parts[parts.Length - 1]) continue;
				Transform t = go.m_Transform;
				bool ok = true;
				for (int i = parts.Length - 2; i >= 0; i--)
				{
					t = t.m_Parent;
					if ((object)t == null || t.gameObject.name != parts[i]) { ok = false; break; }
				}
				if (ok && rooted && (object)t.m_Parent != null) ok = false;
				if (ok) return go;
			}
			return null;
		}
	}
}
