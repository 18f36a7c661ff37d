// Part of the Unity engine stand-in (no Unity counterpart): Object.Instantiate. A GameObject is
// copied, as a root of the scene, with its children and components; serialized fields are
// copied, and references to objects inside the copied hierarchy point at the copies. The copy
// then wakes as Unity's does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class Cloner
	{
		internal static Object Instantiate(Object original)
		{
			if ((object)original == null || original.m_Destroyed)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject;
			Component srcComp = original as Component;
			if ((object)srcGo == null && (object)srcComp == null)
				return CloneAsset(original);
			if ((object)srcGo == null)
				srcGo = srcComp.gameObject;

			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject copy = CloneTree(srcGo, null, map, pairs);
			copy.name = srcGo.name + "(Clone)";
			foreach (KeyValuePair<Component, Component> p in pairs)
			{
				Serializer.CopyFields(p.Key, p.Value, map);
				Behaviour sb = p.Key as Behaviour;
				if ((object)sb != null)
					((Behaviour)p.Value).m_Enabled = sb.m_Enabled;
			}

			// The copy is a root of the scene, with the original's local placement.
			copy.m_IsAsset = false;
			SceneRegistry.AddRoot(copy);

			if (copy.activeInHierarchy)
				Lifecycle.ActiveChanged(copy, true);
			return (object)srcComp != null ? map[srcComp] : copy;
		}

		private static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject dst = new GameObject(src.name, parent, (object)parent == null);
			dst.m_ActiveSelf = src.m_ActiveSelf;
			dst.m_PlaceholderDepth = src.m_PlaceholderDepth;
			dst.m_Sheet = src.m_Sheet;
			dst.m_Transform.CopyPlacement(src.m_Transform);
			map[src] = dst;
			map[src.m_Transform] = dst.m_Transform;
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component d = Components.Create(c.GetType(), dst);
				dst.m_Components.Add(d);
				MonoBehaviour mb = d as MonoBehaviour;
				if ((object)mb != null)
					EngineLoop.Register(mb);
				map[c] = d;
				pairs.Add(new KeyValuePair<Component, Component>(c, d));
			}
			foreach (Transform child in src.m_Transform.m_Children)
				if (!child.m_Destroyed)
					CloneTree(child.gameObject, dst.m_Transform, map, pairs);
			return dst;
		}

		private static Object CloneAsset(Object original)
		{
			Object copy = original is Material ? new Material((Material)original) : original.MemberwiseCopy();
			copy.name = original.name + "(Clone)";
			return copy;
		}
	}
}
