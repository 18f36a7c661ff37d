// Part of the Unity engine stand-in (no Unity counterpart): makes components and looks them up
// for GameObject.AddComponent and GetComponent(s)(InChildren).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class Components
	{
		/// The object whose component is being constructed (read by Component's constructor).
		[ThreadStatic] internal static GameObject s_Owner;

		internal static Component Create(Type type, GameObject go)
		{
			GameObject previous = s_Owner;
			s_Owner = go;
			Component c;
			try
			{
				c = (Component)Activator.CreateInstance(type, true);
			}
			catch (System.Reflection.TargetInvocationException e) when (e.InnerException != null)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			finally
			{
				s_Owner = previous;
			}
			c.m_GameObject = go;
			return c;
		}

		/// AddComponent: makes the component with its required components and, when the object
		/// is active in the scene and runLifecycle is set, calls Awake and OnEnable.
		internal static Component Add(GameObject go, Type type, bool runLifecycle)
		{
			if (type == null)
				throw new ArgumentNullException("componentType");
			if (go.m_Destroyed)
				throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
			if (!typeof(Component).IsAssignableFrom(type))
				throw new ArgumentException("AddComponent asking for invalid type " + type.FullName);
			if (typeof(Transform).IsAssignableFrom(type))
				return type.IsInstanceOfType(go.m_Transform) ? go.m_Transform : null;
			if (type.IsAbstract || type.IsInterface)
			{
				Debug.LogError("Cannot add component of type '" + type.Name + "' because it is abstract.");
				return null;
			}
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type req in new Type[] { rc.m_Type0, rc.m_Type1 })
					if (req != null && !req.IsAbstract && (object)Find(go, req) == null)
						Add(go, req, runLifecycle);
			Component c = Create(type, go);
			Serializer.InitDefaults(c);
			go.m_Components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null)
				EngineLoop.Register(mb);
			if (runLifecycle)
				Lifecycle.ComponentAdded(c);
			return c;
		}

		/// The first live component of the type on the object itself; no placeholder is made.
		internal static Component Find(GameObject go, Type type)
		{
			foreach (Component c in go.m_Components)
				if (type.IsInstanceOfType(c) && !c.m_Destroyed)
					return c;
			return null;
		}

		internal static void Collect<T>(GameObject go, Type type, List<T> into)
		{
			foreach (Component c in go.m_Components)
				if (type.IsInstanceOfType(c) && !c.m_Destroyed)
					into.Add((T)(object)c);
		}

		internal static Component FindInChildren(GameObject go, Type type, bool includeInactive)
		{
			if (!includeInactive && !go.activeInHierarchy && go.InScene)
				return null;
			Component c = Find(go, type);
			if ((object)c != null)
				return c;
			foreach (Transform child in go.m_Transform.m_Children)
			{
				c = FindInChildren(child.gameObject, type, includeInactive);
				if ((object)c != null)
					return c;
			}
			return null;
		}

		internal static void CollectInChildren<T>(GameObject go, Type type, bool includeInactive, List<T> into)
		{
			if (!includeInactive && !go.activeInHierarchy && go.InScene)
				return;
			Collect(go, type, into);
			foreach (Transform child in go.m_Transform.m_Children)
				CollectInChildren(child.gameObject, type, includeInactive, into);
		}
	}
}
