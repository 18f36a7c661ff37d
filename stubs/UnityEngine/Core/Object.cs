// Stand-in for UnityEngine.Object (Unity engine): the base of every engine object. A destroyed
// object equals null (== and the bool conversion), as in Unity.
using System;

namespace UnityEngine
{
	public class Object
	{
		private static int s_nextInstanceId = 0;

		private int m_InstanceID;
		private string m_Name = "";
		internal bool m_Destroyed;
		internal bool m_DestroyPending;

		public Object()
		{
			m_InstanceID = --s_nextInstanceId;
		}

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value ?? ""; }
		}

		/// A field-for-field copy with an instance id of its own (Instantiate of an asset).
		internal Object MemberwiseCopy()
		{
			Object o = (Object)MemberwiseClone();
			o.m_InstanceID = --s_nextInstanceId;
			o.m_Destroyed = false;
			o.m_DestroyPending = false;
			return o;
		}

		public override int GetHashCode() { return m_InstanceID; }

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if ((object)o == null && other != null)
				return false;
			return CompareBaseObjects(this, o);
		}

		private static bool CompareBaseObjects(Object lhs, Object rhs)
		{
			bool lhsNull = (object)lhs == null || lhs.m_Destroyed;
			bool rhsNull = (object)rhs == null || rhs.m_Destroyed;
			if (lhsNull && rhsNull) return true;
			if (lhsNull || rhsNull) return false;
			return ReferenceEquals(lhs, rhs);
		}

		public static bool operator ==(Object x, Object y) { return CompareBaseObjects(x, y); }
		public static bool operator !=(Object x, Object y) { return !CompareBaseObjects(x, y); }
		public static implicit operator bool(Object exists) { return !CompareBaseObjects(exists, null); }

		public override string ToString()
		{
			return (m_Destroyed ? "null" : name) + " (" + GetType().FullName + ")";
		}

		/// Destroys the object at the end of the frame.
		public static void Destroy(Object obj)
		{
			if ((object)obj == null || obj.m_Destroyed)
				return;
			EngineLoop.ScheduleDestroy(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if ((object)obj == null || obj.m_Destroyed)
				return;
			obj.DestroyNow();
		}

		/// Performs the destruction: components and game objects override this.
		internal virtual void DestroyNow()
		{
			m_Destroyed = true;
		}

		/// Keeps the object's root when a scene is loaded again.
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if ((object)go == null && target is Component)
				go = ((Component)target).gameObject;
			if ((object)go == null)
				return;
			Transform t = go.transform;
			while ((object)t.m_Parent != null) t = t.m_Parent;
			t.gameObject.m_DontDestroyOnLoad = true;
		}

		public static Object Instantiate(Object original)
		{
			return Cloner.Instantiate(original);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Cloner.Instantiate(original);
		}

		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
		{
			T copy = (T)Cloner.Instantiate(original);
			Component component = copy as Component;
			GameObject go = (object)component != null ? component.gameObject : copy as GameObject;
			if ((object)go != null)
				go.transform.SetParent(parent, worldPositionStays);
			return copy;
		}
	}
}
