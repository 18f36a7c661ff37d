// Stand-in for UnityEngine.Serialization (Unity engine): the namespace, with the attribute that
// names a field's earlier serialized name; nothing reads it here.
using System;

namespace UnityEngine.Serialization
{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true, Inherited = false)]
	public class FormerlySerializedAsAttribute : Attribute
	{
		public FormerlySerializedAsAttribute(string oldName) { }
	}
}
