// Part of the Unity engine stand-in (no Unity counterpart): Awake, OnEnable, OnDisable and
// OnDestroy as Unity calls them when components are added, objects are activated or
// deactivated, behaviours enabled or disabled, and objects destroyed.
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class Lifecycle
	{
		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb == null || !c.m_GameObject.activeInHierarchy)
				return;
			Awake(mb);
			if (!mb.m_Destroyed && mb.m_Enabled && mb.m_GameObject.activeInHierarchy)
				Enable(mb);
		}

		internal static void Awake(MonoBehaviour mb)
		{
			if (mb.m_Awoken) return;
			mb.m_Awoken = true;
			Messages.Call(mb, "Awake");
		}

		internal static void Enable(MonoBehaviour mb)
		{
			if (mb.m_OnEnableCalled) return;
			mb.m_OnEnableCalled = true;
			Messages.Call(mb, "OnEnable");
		}

		internal static void Disable(MonoBehaviour mb)
		{
			if (!mb.m_OnEnableCalled) return;
			mb.m_OnEnableCalled = false;
			Messages.Call(mb, "OnDisable");
		}

		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if ((object)mb == null || mb.m_Destroyed || !mb.m_GameObject.activeInHierarchy)
				return;
			if (mb.m_Enabled)
			{
				Awake(mb);
				if (!mb.m_Destroyed && mb.m_Enabled)
					Enable(mb);
			}
			else
				Disable(mb);
		}

		/// The object's activeInHierarchy changed: wake and enable, or disable, its tree.
		internal static void ActiveChanged(GameObject go, bool active)
		{
			if (active)
				Activate(go);
			else
				Deactivate(go);
		}

		private static void Activate(GameObject go)
		{
			if (go.m_Destroyed || !go.activeInHierarchy)
				return;
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb == null || mb.m_Destroyed) continue;
				if (!go.activeInHierarchy) return;
				Awake(mb);
				if (!mb.m_Destroyed && mb.m_Enabled && go.activeInHierarchy)
					Enable(mb);
			}
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
				if (child.gameObject.m_ActiveSelf)
					Activate(child.gameObject);
		}

		private static void Deactivate(GameObject go)
		{
			if (go.m_Destroyed)
				return;
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb == null || mb.m_Destroyed) continue;
				Disable(mb);
				mb.StopAllCoroutines();
			}
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
				if (child.gameObject.m_ActiveSelf && !child.gameObject.activeInHierarchy)
					Deactivate(child.gameObject);
		}

		internal static void DestroyGameObject(GameObject go)
		{
			if (go.m_Destroyed) return;
			List<GameObject> tree = new List<GameObject>();
			Collect(go, tree);
			// OnDisable for what is enabled, then OnDestroy for what has woken, then the end.
			foreach (GameObject g in tree)
				foreach (Component c in g.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if ((object)mb != null && !mb.m_Destroyed)
						Disable(mb);
				}
			foreach (GameObject g in tree)
				foreach (Component c in g.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if ((object)mb != null && !mb.m_Destroyed && mb.m_Awoken)
						Messages.Call(mb, "OnDestroy");
				}
			go.m_Transform.Detach();
			foreach (GameObject g in tree)
			{
				foreach (Component c in g.m_Components)
					Finish(c);
				g.m_Destroyed = true;
			}
		}

		private static void Collect(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (Transform child in go.m_Transform.m_Children)
				Collect(child.gameObject, into);
		}

		internal static void DestroyComponent(Component c)
		{
			if (c.m_Destroyed) return;
			if (c is Transform)
			{
				Debug.LogError("Destroying the transform component is not allowed; destroy the game object instead.");
				return;
			}
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null)
			{
				Disable(mb);
				if (mb.m_Awoken)
					Messages.Call(mb, "OnDestroy");
			}
			if ((object)c.m_GameObject != null)
				c.m_GameObject.m_Components.Remove(c);
			Finish(c);
		}

		private static void Finish(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null)
			{
				mb.StopAllCoroutines();
				EngineLoop.Unregister(mb);
			}
			c.m_Destroyed = true;
		}
	}
}
