// Part of the Unity engine stand-in (no Unity counterpart): Unity's serialization rules, for the
// defaults of new components (a serialized string is "", an array or list empty, a
// [Serializable] class made) and for the copies Instantiate makes. A field is serialized when
// it is public or [SerializeField], not static, readonly or [NonSerialized], and of a type
// Unity serializes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Serializer
	{
		private const int MaxDepth = 7;
		private static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

		internal static FieldInfo[] SerializedFields(Type type)
		{
			FieldInfo[] fields;
			if (s_Fields.TryGetValue(type, out fields))
				return fields;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (IsSerialized(f))
						list.Add(f);
			fields = list.ToArray();
			s_Fields[type] = fields;
			return fields;
		}

		private static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false))
				return false;
			if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false))
				return false;
			return CanSerialize(f.FieldType);
		}

		internal static bool CanSerialize(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal))
				return true;
			if (typeof(Object).IsAssignableFrom(t))
				return true;
			if (t.IsPointer || t.IsByRef || t == typeof(IntPtr))
				return false;
			if (t.IsArray)
				return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && CanSerialize(t.GetElementType());
			if (IsList(t))
				return CanSerialize(t.GetGenericArguments()[0]);
			if (t.IsValueType)
				return !t.IsGenericType || t.IsDefined(typeof(SerializableAttribute), false);
			return IsSerializableClass(t);
		}

		private static bool IsList(Type t)
		{
			return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
		}

		internal static bool IsSerializableClass(Type t)
		{
			if (!t.IsClass || t.IsAbstract || t.ContainsGenericParameters || typeof(Delegate).IsAssignableFrom(t))
				return false;
			if (!t.IsDefined(typeof(SerializableAttribute), false))
				return false;
			string ns = t.Namespace ?? "";
			return !(ns == "System" || ns.StartsWith("System.", StringComparison.Ordinal) || ns.StartsWith("Microsoft.", StringComparison.Ordinal));
		}

		private static object New(Type t)
		{
			try
			{
				return Activator.CreateInstance(t, true);
			}
			catch (MissingMethodException)
			{
				return RuntimeHelpers.GetUninitializedObject(t);
			}
		}

		/// Unity's defaults for what the constructor left null.
		internal static void InitDefaults(object o)
		{
			InitDefaults(o, 0);
		}

		private static void InitDefaults(object o, int depth)
		{
			foreach (FieldInfo f in SerializedFields(o.GetType()))
			{
				if (f.GetValue(o) != null) continue;
				Type t = f.FieldType;
				object v = null;
				if (t == typeof(string))
					v = "";
				else if (t.IsArray)
					v = Array.CreateInstance(t.GetElementType(), 0);
				else if (IsList(t))
					v = New(t);
				else if (!t.IsValueType && !typeof(Object).IsAssignableFrom(t) && IsSerializableClass(t) && depth < MaxDepth)
				{
					v = New(t);
					InitDefaults(v, depth + 1);
				}
				if (v != null)
					f.SetValue(o, v);
			}
		}

		/// Copies the serialized fields of src into dst; references to objects in map (the
		/// copied hierarchy) are pointed at their copies.
		internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
		{
			CopyFields(src, dst, map, 0);
		}

		private static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
		{
			foreach (FieldInfo f in CopiedFields(src.GetType()))
				f.SetValue(dst, CopyValue(f.GetValue(src), f.FieldType, map, depth));
		}

		private static readonly Dictionary<Type, FieldInfo[]> s_Copied = new Dictionary<Type, FieldInfo[]>();

		/// The serialized fields, and, in the engine stand-in's own component classes (whose
		/// state Unity keeps natively), every plain field: values, strings and object
		/// references. Their collections, events and other objects are not copied.
		private static FieldInfo[] CopiedFields(Type type)
		{
			FieldInfo[] fields;
			if (s_Copied.TryGetValue(type, out fields))
				return fields;
			List<FieldInfo> list = new List<FieldInfo>(SerializedFields(type));
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				if (t.Assembly != typeof(Object).Assembly || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour)
					|| t == typeof(MonoBehaviour) || t == typeof(Transform) || t == typeof(RectTransform))
					continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsLiteral || list.Contains(f)) continue;
					Type ft = f.FieldType;
					if (ft.IsValueType || ft == typeof(string) || typeof(Object).IsAssignableFrom(ft))
						list.Add(f);
				}
			}
			fields = list.ToArray();
			s_Copied[type] = fields;
			return fields;
		}

		private static object CopyValue(object v, Type declared, Dictionary<Object, Object> map, int depth)
		{
			if (v == null)
				return null;
			Object uo = v as Object;
			if ((object)uo != null)
			{
				Object copy;
				return map != null && map.TryGetValue(uo, out copy) ? copy : uo;
			}
			Type t = v.GetType();
			if (t.IsValueType || t == typeof(string))
				return v;
			if (t.IsArray)
			{
				Array a = (Array)v;
				Array r = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
					r.SetValue(CopyValue(a.GetValue(i), t.GetElementType(), map, depth), i);
				return r;
			}
			if (IsList(t))
			{
				IList l = (IList)v;
				IList r = (IList)New(t);
				Type e = t.GetGenericArguments()[0];
				foreach (object item in l)
					r.Add(CopyValue(item, e, map, depth));
				return r;
			}
			if (IsSerializableClass(t) && depth < MaxDepth)
			{
				object r = New(t);
				CopyFields(v, r, map, depth + 1);
				return r;
			}
			return null;
		}
	}
}
