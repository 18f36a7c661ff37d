// Stand-in for UnityEngine.AndroidJavaObject and AndroidJavaClass (Unity engine) on a machine
// that is not Android: there is no Java VM, so no call reaches Java. Calls do nothing; a call or
// static field that answers a Java object answers a stand-in object of the same kind (the
// callers use it without a check), anything else answers its default (null for strings).
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		private readonly string m_ClassName;

		internal AndroidJavaObject(string className, bool unused)
		{
			m_ClassName = className;
		}

		private static T Answer<T>(string what)
		{
			if (typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject(what, false);
			return default(T);
		}

		public void Call(string methodName, params object[] args) { }
		public ReturnType Call<ReturnType>(string methodName, params object[] args) { return Answer<ReturnType>(m_ClassName + "." + methodName + "()"); }
		public void CallStatic(string methodName, params object[] args) { }
		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return Answer<ReturnType>(m_ClassName + "." + methodName + "()"); }
		public FieldType GetStatic<FieldType>(string fieldName) { return Answer<FieldType>(m_ClassName + "." + fieldName); }

		public void Dispose() { }

		public override string ToString() { return m_ClassName; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className, false)
		{
		}
	}
}
