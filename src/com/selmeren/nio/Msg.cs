/*
 * Binary message base class that turns its subclasses' instance fields into a byte stream and
 * back, and into readable text, by reflection. write emits a header (a short type id, an int body
 * length patched in afterwards, and a version byte) and then the body; read takes over once the
 * type id and length have been consumed and reads the version byte, then the body. The default
 * body walks the class chain from the type just under Msg down to the concrete type, handling each
 * field through readObject or writeObject. Those two methods pick an encoding by field type and
 * attributes and must stay in step. The nested primitive wrappers override the body methods with a
 * fixed layout of a short id and then a single value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace com.selmeren.nio
{
	
	/// <summary>
	/// Concrete messages derive from this class and declare their payload as instance fields;
	/// fields that are const or carry NonSerializedAttribute are skipped by reading, writing and
	/// printing alike.
	/// </summary>
	public class Msg
	{
		private const bool DEBUG = true;

		/// <summary>
		/// Shared instances, so every user of PING or PONG refers to the same object; their ids
		/// match MID_PING and MID_PONG.
		/// </summary>
		public static readonly Msg PING = new Msg((short) 102);

		public static readonly Msg PONG = new Msg((short) 103);

		/// <summary>
		/// Wire type ids used by the nested single-value messages through getTypeId;
		/// MID_OLD_MESSAGE also switches toString(StringBuilder) to its bare field-only form.
		/// </summary>
		public const short MID_BYTE = (short) 1;

		public const short MID_SHORT = (short) 2;

		public const short MID_INTERER = (short) 3;

		public const short MID_LONG = (short) 4;

		public const short MID_FLOAT = (short) 5;

		public const short MID_DOUBLE = (short) 6;

		public const short MID_STRING = (short) 7;

		public const short MID_BOOLEAN = (short) 8;

		public const short MID_OLD_MESSAGE = (short) 9;

		/// <summary>
		/// Connection-state ids; 102 and 103 are also the ids of the shared PING and PONG
		/// instances.
		/// </summary>
		public const short MID_DISCONNECTED = (short) 100;
		public const short MID_CONNECTED = (short) 101;
		public const short MID_PING = (short) 102;
		public const short MID_PONG = (short) 103;

		/// <summary>
		/// Message id; it also picks the framing in write, where ids below 10000 get the full
		/// header and larger ones get only the body.
		/// </summary>
		protected internal short id;

		/// <summary>
		/// Set by read from the first byte after the header and written back by write; stays 0
		/// unless a read changes it.
		/// </summary>
		protected internal sbyte version = (sbyte) 0;

		public Msg(short id)
		{
			this.id = id;
		}

		public short getId()
		{
			return id;
		}

		/// <summary>
		/// Value put in the header's type slot by write; the base returns id, while the nested
		/// wrappers return their fixed MID constant and carry the real id inside the body instead.
		/// </summary>
		protected internal virtual short getTypeId()
		{
			return id;
		}

		private static bool isAnnotationPresent(FieldInfo field, Type type)
		{
			return !(getAnnotation(field, type) == null);
		}
		
		private static bool isAnnotationPresent(Type type, Type annotationType)
		{
			return !(getAnnotation(type, annotationType) == null);
		}

		/// <summary>
		/// Returns the first attribute on the field whose runtime type equals the requested type
		/// exactly, so an attribute subclass does not match; inherited attributes are included
		/// because of the true argument, and null means none.
		/// </summary>
		private static object getAnnotation(FieldInfo field, Type type)
		{
			object[] annotations = field.GetCustomAttributes(true);
			foreach (object t in annotations)
				if (t.GetType() == type)
					return t;
			return null;
		}

		private static object getAnnotation(Type type, Type annotationType)
		{
			object[] annotations = type.GetCustomAttributes(true);
			foreach (object t in annotations)
				if (t.GetType() == annotationType)
					return t;
			return null;
		}

		/// <summary>
		/// Expects the stream to sit right after the type id and length that write puts first,
		/// because this method does not consume them; the version byte must come before the body,
		/// in the same order write uses.
		/// </summary>
		public void read(BinaryReader In)
		{
			version = In.ReadSByte();
			readImpl(In);
		}

		protected internal virtual void readImpl(BinaryReader In)
		{
			Type thiz = GetType();
			readImpl(In, thiz);
		}

		/// <summary>
		/// Recurses to the base type before reading this type's own fields, so base-class fields
		/// come first on the wire; recursion stops at Msg, which keeps id and version out of the
		/// reflected body. For C : B : Msg the order is B's fields, then C's.
		/// </summary>
		private void readImpl(BinaryReader In, Type src)
		{
			if (src != typeof(Msg))
			{
				readImpl(In, src.BaseType);
				// DeclaredOnly gives each level only its own fields, so a field is never read
				// twice across the chain; reading and writing depend on GetFields returning the
				// same order on both sides.
				FieldInfo[] fields = src.GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				foreach (FieldInfo field in fields)
				{
					// The same skip test appears in writeImpl and toStringImpl; if it changes in
					// one place, the reader and writer fall out of step.
					if (field.IsLiteral || isAnnotationPresent(field, typeof (NonSerializedAttribute))) continue;
					Type type = field.FieldType;

					try
					{
						field.SetValue(this, readObject(In, field, type));
					}
					catch (Exception e)
					{
						com.selmeren.util.Logger.debug(e, "msg id = " + id + " ");
						// The type and field name go into the message, with the original error as
						// the inner exception, so a bad field can be found in a deep chain.
						throw new ArgumentException(src.Name + "#" + field.Name, e);
					}

				}
			}
		}

		/// <summary>
		/// Decodes one value of the given type, using the field's attributes to choose the format;
		/// writeObject has the matching order of checks, so any new branch must be added to both at
		/// the same place in the chain.
		/// </summary>
		private object readObject(BinaryReader In, FieldInfo field, Type type)
		{
			// A SerializedBy attribute on the field overrides every type-based rule below; the
			// serializer class must implement Serializator and expose a public static INSTANCE
			// field declared on itself, or the call fails.
			if (isAnnotationPresent(field, typeof(SerializedBy)))
			{
				Type sc = ((SerializedBy)getAnnotation(field, typeof(SerializedBy))).Serializator;
				if (typeof(Serializator).IsAssignableFrom(sc))
				{
					FieldInfo f = sc.GetField("INSTANCE", BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly);
					return ((Serializator)f.GetValue(null)).read(In);
				}
				throw new ArgumentException();
			}
			// Fixed-size primitives are read with BinaryReader's little-endian layout; a bool is
			// one byte, read through readBoolean.
			if (type == typeof(byte))
				return In.ReadByte();
			if (type == typeof(sbyte))
				return In.ReadSByte();
			if (type == typeof(short))
				return In.ReadInt16();
			if (type == typeof(int))
				return In.ReadInt32();
			if (type == typeof(long))
				return In.ReadInt64();
			if (type == typeof(float))
				return In.ReadSingle();
			if (type == typeof(double))
				return In.ReadDouble();
			if (type == typeof(bool))
				return readBoolean(In);
			// CharsetASCII selects the one-byte-per-char format; otherwise chars are read through
			// the reader's encoding. Both are prefixed by an int char count, where a negative
			// count means null.
			if (type == typeof(string))
			{
				if (isAnnotationPresent(field, typeof(CharsetASCII)))
					return readStringASCII(In);
				else
					return readString(In);
			}
			// Arrays come before the IList check, so they never reach the CollectionType branch
			// even though they implement IList.
			if (type.IsArray)
			{
				Type elementType = type.GetElementType();
				// byte[] takes the chunked bulk path; every other element type is read one element
				// at a time through readObject with the same field, so field attributes such as
				// CharsetASCII also apply to the elements.
				if (elementType == typeof(byte))
					return readByteArray(In);
				int size = In.ReadInt32();
				// A negative count (writeObject sends -1) gives a null array rather than an empty
				// one.
				if (size < 0)
					return null;
				List<object> items = new List<object>();
				for (int i = 0; i < size; i++)
					items.Add(readObject(In, field, elementType));
				Array array = Array.CreateInstance(elementType, items.Count);
				for (int i = 0; i < items.Count; i++)
					array.SetValue(items[i], i);
				return array;
			}
			if (typeof(IList).IsAssignableFrom(type))
			{
				// Lists need CollectionType to name the element type; the result is always a new
				// List of that type, whatever concrete list type the field declares.
				if (isAnnotationPresent(field, typeof(CollectionType)))
				{
					int size = In.ReadInt32();
					if (size < 0)
						return null;
					Type et = ((CollectionType)getAnnotation(field, typeof(CollectionType))).Type;
					Type listType = typeof(List<>).MakeGenericType(et);
					IList list = (IList)Activator.CreateInstance(listType);
					for (int i = 0; i < size; i++)
						list.Add(readObject(In, field, et));
					return list;
				}
			} 
			else if (typeof(IDictionary).IsAssignableFrom(type))
			{
				if (isAnnotationPresent(field, typeof(MapType)))
				{
					int size = In.ReadInt32();
					if (size < 0)
						return null;
					MapType map = (MapType)getAnnotation(field, typeof(MapType));
					Type keyType = map.KeyType;
					Type valueType = map.ValueType;
					IDictionary dir = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(keyType, valueType));
					// A key type whose name contains VKey is carried by its public field named
					// value: that field's value is read, and a key is built with the parameterless
					// constructor before the value is set. dir.Add throws if two decoded keys are
					// equal.
					if (keyType.Name.Contains("VKey"))
					{
						FieldInfo field1 = keyType.GetField("value");
						for (int i = 0; i < size; i++)
						{
							object val = readObject(In, field, field1.FieldType);
							object key = Activator.CreateInstance(keyType);
							field1.SetValue(key, val);
							object val1 = readObject(In, field, valueType);
							dir.Add(key, val1);
						}
					}
					else
					{
						for (int i = 0; i < size; i++)
						{
							object key = readObject(In, field, keyType);
							object val = readObject(In, field, valueType);
							dir.Add(key, val);
						}
					}

					return dir;
				}
			} 
			else
			{
				// Enums are sent by name as an ASCII string and resolved with Enum.Parse, which is
				// case-sensitive here, so renaming a member breaks old data.
				if (type.IsEnum)
				{
					string name = readStringASCII(In);
					return Enum.Parse(type, name);
				}
				// Types based on JavaEnum are rebuilt through their public static valueOf(string)
				// method from the ASCII name.
				if (typeof(com.selmeren.util.support.JavaEnum).IsAssignableFrom(type))
				{
					string name = readStringASCII(In);
					MethodInfo valueOf = type.GetMethod("valueOf", new [] {typeof(string)});
					return valueOf.Invoke(null, new object[]{name});
				}
				// SelfSerializable types need a public parameterless constructor; the object reads
				// its own bytes.
				if (typeof(SelfSerializable).IsAssignableFrom(type))
				{
					SelfSerializable obj = (SelfSerializable)Activator.CreateInstance(type);
					obj.read(In);
					return obj;
				}
				// A SerializedBy attribute on the type itself is checked only after the enum and
				// SelfSerializable cases, so those two take precedence.
				if (isAnnotationPresent(type, typeof(SerializedBy)))
				{
					Type sc = ((SerializedBy)getAnnotation(type, typeof(SerializedBy))).Serializator;
					if (typeof(Serializator).IsAssignableFrom(sc))
					{
						FieldInfo f = sc.GetField("INSTANCE", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
						return ((Serializator)f.GetValue(null)).read(In);
					}
					throw new ArgumentException();
				}
				// A type carrying a Serializable attribute is built with its parameterless
				// constructor and filled field by field.
				if (isAnnotationPresent(type, typeof(Serializable)))
				{
					object obj = Activator.CreateInstance(type);
					// DeclaredOnly means only fields declared on this exact type are read, not
					// those of its base classes, unlike the chain walk used for messages.
					FieldInfo[] fields = type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
					foreach (FieldInfo field1 in fields)
					{
						if (field1.IsLiteral || isAnnotationPresent(field1, typeof (NonSerializedAttribute))) continue;
						Type t = field1.FieldType;

						try
						{
							field1.SetValue(obj, readObject(In, field1, t));
						}
						catch (Exception e)
						{
							throw new ArgumentException(e.ToString());
						}

					}
					return obj;
				}
			}
			// Reached for any type not listed above, including lists and dictionaries whose field
			// lacks CollectionType or MapType.
			throw new ArgumentException();
		}

		/// <summary>
		/// Only a byte equal to exactly 1 reads as true; writeBoolean writes 0 or 1.
		/// </summary>
		protected static bool readBoolean(BinaryReader In)
		{
			return In.ReadSByte() == 1;
		}

		/// <summary>
		/// The length counts chars, not bytes; each char is decoded through the reader's encoding,
		/// so writeString must use the same encoding. A negative length yields null, and 0 yields
		/// an empty string.
		/// </summary>
		public static string readString(BinaryReader In)
		{
			int length = In.ReadInt32();
			if (length >= 0)
			{
				StringBuilder sb = new StringBuilder();
				for (int i = 0; i < length; i++)
					sb.Append(In.ReadChar());
				return sb.ToString();
			}
			return null;
		}

		/// <summary>
		/// Reads one byte per char, matching writeStringASCII, which keeps only the low 8 bits of
		/// each char.
		/// </summary>
		protected static string readStringASCII(BinaryReader In)
		{
			int length = In.ReadInt32();
			if (length >= 0)
			{
				StringBuilder sb = new StringBuilder();
				for (int i = 0; i < length; i++)
					sb.Append((char)In.ReadSByte());
				return sb.ToString();
			}
			return null;
		}

		/// <summary>
		/// An int count of strings, each in readString format; a negative count yields null, while
		/// null elements inside the array are kept as null.
		/// </summary>
		public static string[] readStringArray(BinaryReader In)
		{
			int length = In.ReadInt32();
			if (length < 0)
				return null;
			List<string> array = new List<string>();
			for (int i = 0; i < length; i++)
			{
				array.Add(readString(In));
			}
			return array.ToArray();
		}

		public static string[] readStringArrayASCII(BinaryReader In)
		{
			int length = In.ReadInt32();
			if (length < 0)
				return null;
			List<string> array = new List<string>();
			for (int i = 0; i < length; i++)
			{
				array.Add(readStringASCII(In));
			}
			return array.ToArray();
		}

		public static short[] readShortArray(BinaryReader In)
		{
			int length = In.ReadInt32();
			if (length < 0)
				return null;
			List<short> array = new List<short>();
			for (int i = 0; i < length; i++)
			{
				array.Add(In.ReadInt16());
			}
			return array.ToArray();
		}

		/// <summary>
		/// Reads an int length and then the bytes in blocks of at most 8192; for example, a length
		/// of 20000 is read as 8192, 8192 and 3616 bytes.
		/// </summary>
		protected static byte[] readByteArray(BinaryReader In)
		{
			int length = In.ReadInt32();
			if (length < 0)
				return null;
			MemoryStream buffer = new MemoryStream();
			int remaining = length;
			while (remaining > 0)
			{
				byte[] chunk = In.ReadBytes(Math.Min(remaining, 8192));
				// ReadBytes returns an empty array at the end of the stream, so a short stream
				// ends the loop and returns fewer bytes than announced instead of looping forever.
				if (chunk.Length == 0)
					break;
				buffer.Write(chunk, 0, chunk.Length);
				remaining -= chunk.Length;
			}
			return buffer.ToArray();
		}

		/// <summary>
		/// Unlike readBoolean, this and Bool.readImpl differ in how they treat bytes other than 0
		/// and 1; here only 1 is true.
		/// </summary>
		protected static bool[] readBooleanArray(BinaryReader In)
		{
			int length = In.ReadInt32();
			if (length < 0)
				return null;
			List<bool> array = new List<bool>();
			for (int i = 0; i < length; i++)
			{
				array.Add(In.ReadSByte() == 1);
			}
			return array.ToArray();
		}

		/// <summary>
		/// Same int-count format as readIntArray, but returns a List; a negative count gives null.
		/// </summary>
		public static List<int> readIntList(BinaryReader inn)
		{
			int length = inn.ReadInt32();
			if (length < 0)
				return null;
			List<int> list = new List<int>();
			for (int i = 0; i < length; i++)
			{
				list.Add(inn.ReadInt32());
			}
			return list;
		}

		protected static sbyte[] readSByteArray(BinaryReader In)
		{
			int length = In.ReadInt32();
			if (length < 0)
				return null;
			List<sbyte> array = new List<sbyte>();
			for (int i = 0; i < length; i++)
				array.Add(In.ReadSByte());
			return array.ToArray();
		}

		/// <summary>
		/// The stream must be seekable, because the length is written as a placeholder and then
		/// patched in place.
		/// </summary>
		public void write(BinaryWriter Out)
		{
			if (id < 10000)
			{
				Out.Write(getTypeId());
				// Position of the length placeholder; the cast limits messages to streams whose
				// position fits in an int.
				long pos = (Int32)Out.BaseStream.Position;
				// Writes the int 1 as a 4-byte placeholder that is overwritten below.
				Out.Write(1);
				Out.Write(version);
				writeImpl(Out);
				long end = Out.BaseStream.Position;
				// Counts the bytes after the length field, so version and body are included. For
				// Int(42, 5): version 1 + id 2 + value 4 = 7.
				int length = (Int32) (Out.BaseStream.Position - pos - 4);
				// The length is written over the placeholder and the position restored to the end,
				// so later writes follow this message.
				Out.Seek((Int32)pos, SeekOrigin.Begin);
				Out.Write(length);
				Out.Seek((Int32)end, SeekOrigin.Begin);
			}
			else
			{
				// Ids of 10000 or more are written with no type id, length or version; read would
				// then need a caller that skips its version byte read.
				writeImpl(Out);
			}
		}

		protected internal virtual void writeImpl(BinaryWriter Out)
		{
			Type thiz = GetType();
			writeImpl(Out, thiz);
		}

		/// <summary>
		/// Mirror of the reading walk: base-class fields first, then the declared fields of each
		/// level, with the same skip rule, so the bytes match what readImpl expects.
		/// </summary>
		private void writeImpl(BinaryWriter Out, Type src)
		{
			if (src != typeof(Msg))
			{
				writeImpl(Out, src.BaseType);
				FieldInfo[] fields = src.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
				foreach (FieldInfo field in fields)
				{
					Type type = field.FieldType;
					if (field.IsLiteral || isAnnotationPresent(field, typeof (NonSerializedAttribute))) continue;
					object value;
					try
					{
						value = field.GetValue(this);
						writeObject(Out, field, type, value);
					}
					catch (IOException)
					{
						// I/O errors pass through unchanged; any other failure is wrapped with the
						// id, type and field name.
						throw;
					}
					catch (Exception e)
					{
						throw new ArgumentException(string.Concat(getId(), " ", src.Name, "#", field.Name), e);
					}

				}
			}
		}

		/// <summary>
		/// Encodes one value in the exact format readObject decodes; the branch order must match it
		/// so that a type meeting several tests is handled the same way on both sides.
		/// </summary>
		private void writeObject(BinaryWriter Out, FieldInfo field, Type type, object value)
		{
			if (isAnnotationPresent(field, typeof (SerializedBy)))
			{
				Type sc = ((SerializedBy) getAnnotation(field, typeof (SerializedBy))).Serializator;
				if (typeof (Serializator).IsAssignableFrom(sc))
				{
					FieldInfo p = sc.GetField("INSTANCE", BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly);
					((Serializator) p.GetValue(null)).write(Out, value);
				}
				else
				{
					throw new ArgumentException();
				}
			}
			else if (type == typeof (byte))
				Out.Write((byte) value);
			else if (type == typeof (sbyte))
				Out.Write((sbyte) value);
			else if (type == typeof (short))
				Out.Write((short) value);
			else if (type == typeof (int))
				Out.Write((int) value);
			else if (type == typeof (long))
				Out.Write((long) value);
			else if (type == typeof (float))
				Out.Write((float) value);
			else if (type == typeof (double))
				Out.Write((double) value);
			else if (type == typeof (bool))
				writeBoolean(Out, (bool) value);
			else if (type == typeof (string))
			{
				if (isAnnotationPresent(field, typeof (CharsetASCII)))
				{
					writeStringASCII(Out, (string) value);
				}
				else
					writeString(Out, (string) value);
			}
			else if (type.IsArray)
			{
				// Null arrays, lists and dictionaries are written as a count of -1, which the
				// reader turns back into null.
				if (value == null)
				{
					Out.Write(-1);
				}
				else
				{
					Type componentType = type.GetElementType();
					// byte[] is written in bulk with its length; other element types recurse per
					// element with the same field, so field attributes also apply to each element.
					if (componentType == typeof (byte))
					{
						writeArray(Out, (byte[]) value);
					}
					else
					{
						Array array = (Array) value;
						int size = array.Length;
						Out.Write(size);
						for (int i = 0; i < size; i++)
							writeObject(Out, field, componentType, array.GetValue(i));
					}
				}
			}
			else if (typeof (IList).IsAssignableFrom(type))
			{
				if (isAnnotationPresent(field, typeof (CollectionType)))
				{
					if (value == null)
						Out.Write(-1);
					else
					{
						Type et = ((CollectionType) getAnnotation(field, typeof (CollectionType))).Type;
						IList list = (IList) value;
						int size = list.Count;
						Out.Write(size);
						for (int i = 0; i < size; i++)
							writeObject(Out, field, et, list[i]);
					}
				}
			}
			else if (typeof (IDictionary).IsAssignableFrom(type))
			{
				if (isAnnotationPresent(field, typeof (MapType)))
				{
					if (value == null)
					{
						Out.Write(-1);
					}
					else
					{
						MapType map = (MapType) getAnnotation(field, typeof (MapType));
						Type keyType = map.KeyType;
						Type valueType = map.ValueType;
						IDictionary dict = (IDictionary) value;
						// The count is written first and the entries follow in the dictionary's
						// key enumeration order; the reader rebuilds by insertion, so the order is
						// not kept as a rule.
						Out.Write(dict.Count);
						// VKey keys are written by their public value field only, which readObject
						// uses to rebuild the key object.
						if (keyType.Name.Contains("VKey"))
						{
							FieldInfo field1 = keyType.GetField("value");
							keyType = field1.FieldType;
							foreach (object key in dict.Keys)
							{
								writeObject(Out, field, keyType, field1.GetValue(key));
								writeObject(Out, field, valueType, dict[key]);
							}
						}
						else
							foreach (object key in dict.Keys)
							{
								writeObject(Out, field, keyType, key);
								writeObject(Out, field, valueType, dict[key]);
							}
					}
				}
			}
			else if (type.IsEnum)
			{
				// Enum values are written by name with ToString, as single bytes per char, for
				// Enum.Parse on the reading side.
				writeStringASCII(Out, value.ToString());
			}
			else if (typeof (com.selmeren.util.support.JavaEnum).IsAssignableFrom(type))
			{
				writeStringASCII(Out, value.ToString());
			}
			else if (typeof (SelfSerializable).IsAssignableFrom(type))
			{
				((SelfSerializable) value).write(Out);
			}
			else if (isAnnotationPresent(type, typeof (SerializedBy)))
			{
				Type sc = ((SerializedBy) getAnnotation(type, typeof (SerializedBy))).Serializator;
				if (typeof (Serializator).IsAssignableFrom(sc))
				{
					FieldInfo f = sc.GetField("INSTANCE", BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly);
					((Serializator) f.GetValue(null)).write(Out, value);
				}
				else
				{
					throw new ArgumentException();
				}
			}
			else if (isAnnotationPresent(type, typeof (Serializable)))
			{
				// Only the type's own declared fields are written, in GetFields order, with the
				// same skip rule used when reading them back.
				FieldInfo[] fields = type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
				foreach (FieldInfo field1 in fields)
				{
					if (field1.IsLiteral || isAnnotationPresent(field1, typeof (NonSerializedAttribute))) continue;
					Type t = field1.FieldType;

					try
					{
						writeObject(Out, field1, t, field1.GetValue(value));
					}
					catch (IOException)
					{
						throw;
					}
					catch (Exception e)
					{
						throw new ArgumentException(e.ToString());
					}

				}
			}
			else
			{
				throw new ArgumentException();
			}
		}

		/// <summary>
		/// Writes one byte, 1 for true and 0 for false.
		/// </summary>
		public static void writeBoolean(BinaryWriter Out, bool b)
		{
			Out.Write((byte) (!b ? 0 : 1));
		}

		/// <summary>
		/// Writes an int char count, or -1 for null, followed by each char through the writer's
		/// encoding; for non-ASCII chars the byte count can exceed the count written.
		/// </summary>
		public static void writeString(BinaryWriter Out, string src)
		{
			if (src != null)
			{
				int length = src.Length;
				Out.Write(length);
				for (int i = 0; i < length; i++)
				{
					Out.Write(src[i]);
				}
			}
			else
			{
				Out.Write(-1);
			}
		}

		/// <summary>
		/// Writes an int char count, or -1 for null, and then one byte per char; chars above 255
		/// lose their high bits, for example a char of 0x141 is written as 0x41.
		/// </summary>
		public static void writeStringASCII(BinaryWriter Out, string src)
		{
			if (src != null)
			{
				int length = src.Length;
				Out.Write(length);
				for (int i = 0; i < length; i++)
				{
					Out.Write((byte) src[i]);
				}
			}
			else
			{
				Out.Write(-1);
			}
		}

		/// <summary>
		/// Has no null check: the caller must pass a string holding at least off + length chars.
		/// </summary>
		public static void writeStringASCII(BinaryWriter Out, string src, int off, int length)
		{
			Out.Write(length);
			for (int i = 0; i < length; i++)
			{
				Out.Write((byte) src[off + i]);
			}
		}

		public static void writeArray(BinaryWriter Out, byte[] src)
		{
			if (src == null)
				Out.Write(-1);
			else
				writeArray(Out, src, 0, src.Length);
		}

		/// <summary>
		/// Writes length and then the bytes from off in one call; -1 stands for a null source.
		/// </summary>
		public static void writeArray(BinaryWriter Out, byte[] src, int off, int length)
		{
			if (src == null)
			{
				Out.Write(-1);
			}
			else
			{
				Out.Write(length);
				// The caller must keep off + length within the array, or the writer throws.
				Out.Write(src, off, length);
			}
		}

		public static void writeArray(BinaryWriter Out, sbyte[] src)
		{
			if (src == null)
				Out.Write(-1);
			else
				writeArray(Out, src, 0, src.Length);
		}

		public static void writeArray(BinaryWriter Out, sbyte[] src, int off, int length)
		{
			if (src == null)
			{
				Out.Write(-1);
			}
			else
			{
				Out.Write(length);
				for (int i = 0; i < length; i++)
					Out.Write(src[off + i]);
			}
		}

		public static void writeArray(BinaryWriter Out, string[] src)
		{
			if (src == null)
				Out.Write(-1);
			else
				writeArray(Out, src, 0, src.Length);
		}

		public static void writeArray(BinaryWriter Out, string[] src, int off, int length)
		{
			if (src == null)
			{
				Out.Write(-1);
			}
			else
			{
				Out.Write(length);
				for (int i = 0; i < length; i++)
					writeString(Out, src[off + i]);
			}
		}

		public static void writeArray(BinaryWriter Out, short[] src)
		{
			if (src == null)
				Out.Write(-1);
			else
				writeArray(Out, src, 0, src.Length);
		}

		public static void writeArray(BinaryWriter Out, short[] src, int off, int length)
		{
			if (src == null)
			{
				Out.Write(-1);
			}
			else
			{
				Out.Write(length);
				for (int i = 0; i < length; i++)
					Out.Write(src[off + i]);
			}
		}

		/// <summary>
		/// Appends to the caller's builder and returns its whole contents, including text already
		/// there. For a message with id 7 and version 0, this appends something like
		/// [id=7.0,value=a].
		/// </summary>
		public virtual string toString(StringBuilder Out)
		{
			// Old-style messages print only their fields, with no id, version or brackets.
			if (getTypeId() == MID_OLD_MESSAGE)
				toStringImpl(Out);
			else
			{
				Out.Append("[id=");
				Out.Append(id);
				Out.Append('.');
				Out.Append(version);
				toStringImpl(Out);
				Out.Append("]");
			}
			return Out.ToString();
		}

		/// <summary>
		/// Lists only the fields, each preceded by a comma, for example ,value=5; there is no id
		/// and no brackets.
		/// </summary>
		public override string ToString()
		{
			StringBuilder str = new StringBuilder();
			toStringImpl(str);
			return str.ToString();
		}

		/// <summary>
		/// Walks from the concrete type toward Msg, so derived fields are printed before base ones,
		/// the reverse of the wire order.
		/// </summary>
		protected internal virtual void toStringImpl(StringBuilder Out)
		{
			for (Type src = GetType(); src != typeof(Msg); src = src.BaseType)
			{
				FieldInfo[] fields = src.GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				foreach (FieldInfo field in fields)
				{
					Type type = field.FieldType;
					if (field.IsLiteral || isAnnotationPresent(field, typeof (NonSerializedAttribute))) continue;
					try
					{
						// Each field is prefixed with a comma, which is why the output starts with
						// one.
						Out.Append(',');
						Out.Append(field.Name);
						Out.Append('=');
						printObject(Out, field, type, field.GetValue(this));
					}
					catch (IOException)
					{
						throw;
					}
					catch (Exception e)
					{
						throw new ArgumentException(src.Name + "#" + field.Name, e);
					}
				}
			}
		}

		/// <summary>
		/// Text rendering with the same type dispatch as writeObject; SerializedBy serializers and
		/// SelfSerializable types format themselves through their own toString.
		/// </summary>
		private void printObject(StringBuilder Out, FieldInfo field, Type type, object value)
		{
			if (isAnnotationPresent(field, typeof (SerializedBy)))
			{
				Type sc = ((SerializedBy) getAnnotation(field, typeof (SerializedBy))).Serializator;
				if (typeof (Serializator).IsAssignableFrom(sc))
				{
					FieldInfo f = sc.GetField("INSTANCE", BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly);
					((Serializator) f.GetValue(null)).toString(Out, value);
				}
				else
				{
					throw new ArgumentException();
				}

			}
			else if (type == typeof (byte) || type == typeof (sbyte) ||
			         type == typeof (short) || type == typeof (int) ||
			         type == typeof (long) || type == typeof (float) ||
			         type == typeof (double) ||
			         type == typeof (bool) || type == typeof (string))
				Out.Append(value);
			else if (type.IsArray)
			{
				// Arrays print their elements only when the field has Printable; otherwise just
				// the size, for example {length:3}.
				if (value == null)
					Out.Append("null");
				else
				{
					Out.Append('{');
					if (isAnnotationPresent(field, typeof (Printable)))
					{
						Array a = (Array) value;
						Type componentType = type.GetElementType();
						int size = a.Length;
						for (int i = 0; i < size; i++)
						{
							printObject(Out, field, componentType, a.GetValue(i));

							if (i + 1 < size)
								Out.Append(',');
						}
					}
					else
					{
						Array a = (Array) value;
						Out.Append("length:");
						Out.Append(a.Length);
					}
					Out.Append('}');
				}
			}
			else if (typeof (IList).IsAssignableFrom(type))
			{
				// Lists and dictionaries without CollectionType or MapType print nothing at all
				// for their value, leaving just name=.
				if (isAnnotationPresent(field, typeof (CollectionType)))
				{
					if (value == null)
						Out.Append("null");
					else
					{
						Out.Append('{');
						IList list = (IList) value;
						if (isAnnotationPresent(field, typeof (Printable)))
						{
							Type et = ((CollectionType) getAnnotation(field, typeof (CollectionType))).Type;
							int size = list.Count;
							for (int i = 0; i < size; i++)
							{
								printObject(Out, field, et, list[i]);
								if (i + 1 < size)
									Out.Append(',');
							}
						}
						else
						{
							Out.Append("size:");
							Out.Append(list.Count);
						}
						Out.Append('}');
					}
				}
			}
			else if (typeof (IDictionary).IsAssignableFrom(type))
			{
				if (isAnnotationPresent(field, typeof (MapType)))
				{
					if (value == null)
						Out.Append("null");
					else
					{
						Out.Append('{');
						IDictionary map = (IDictionary) value;
						if (isAnnotationPresent(field, typeof (Printable)))
						{
							MapType m = (MapType) getAnnotation(field, typeof (MapType));
							Type keyType = m.KeyType;
							Type valueType = m.ValueType;
							foreach (object key in map.Keys)
							{
								printObject(Out, field, keyType, key);
								Out.Append(':');
								printObject(Out, field, valueType, map[key]);
								// A comma follows every entry, including the last, for example
								// {a:1,b:2,}.
								Out.Append(',');
							}
						}
						else
						{
							Out.Append("size:");
							Out.Append(map.Count);
						}
						Out.Append('}');
					}
				}
			}

			else if (type.IsEnum)
				Out.Append(value);

			else if (typeof (com.selmeren.util.support.JavaEnum).IsAssignableFrom(type))
				Out.Append(value);

			else if (typeof (SelfSerializable).IsAssignableFrom(type))
				((SelfSerializable) value).toString(Out);

			else if (isAnnotationPresent(type, typeof (SerializedBy)))
			{
				Type sc = ((SerializedBy) getAnnotation(type, typeof (SerializedBy))).Serializator;
				if (typeof (Serializator).IsAssignableFrom(sc))
				{
					FieldInfo f = sc.GetField("INSTANCE", BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly);
					((Serializator) f.GetValue(null)).toString(Out, value);
				}
				else
				{
					throw new ArgumentException();
				}

			}
			else if (isAnnotationPresent(type, typeof (Serializable)))
			{
				// Nested Serializable objects print as [name=value,...], with a comma only between
				// fields.
				Out.Append('[');
				bool b = true;
				FieldInfo[] fields = type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
				foreach (FieldInfo field1 in fields)
				{
					if (field1.IsLiteral || isAnnotationPresent(field1, typeof (NonSerializedAttribute))) continue;
					Type t = field1.FieldType;

					try
					{
						if (b)
							b = false;
						else
							Out.Append(',');
						Out.Append(field1.Name);
						Out.Append('=');
						printObject(Out, field1, t, field1.GetValue(value));
					}
					catch (IOException)
					{
						throw;
					}
					catch (Exception e)
					{
						throw new ArgumentException(e.ToString());
					}

				}
				Out.Append(']');
			}
			else
			{
				throw new ArgumentException();
			}
		}

		/// <summary>
		/// An int count followed by that many ints; a negative count gives null.
		/// </summary>
		public static int[] readIntArray(BinaryReader In)
		{
			int length = In.ReadInt32();
			if (length < 0)
				return null;
			List<int> array = new List<int>();
			for (int i = 0; i < length; i++)
			{
				array.Add(In.ReadInt32());
			}
			return array.ToArray();
		}

		public static void writeArray(BinaryWriter Out, int[] src)
		{
			if (src == null)
				Out.Write(-1);
			else
				writeArray(Out, src, 0, src.Length);
		}

		public static void writeArray(BinaryWriter Out, int[] src, int off, int length)
		{
			if (src == null)
			{
				Out.Write(-1);
			}
			else
			{
				Out.Write(length);
				for (int i = 0; i < length; i++)
					Out.Write(src[off + i]);
			}
		}

		/// <summary>
		/// String message with a fixed body: the short id followed by the value in readString
		/// format; its header type id is always MID_STRING.
		/// </summary>
		public class Str : Msg
		{
			public string value;

			public Str() : base(MID_STRING)
			{
			}

			public Str(short id, string value) : base(id)
			{
				this.value = value;
			}

			/// <summary>
			/// Replaces the reflective body, so the real id is restored from the stream rather than
			/// taken from the constructor.
			/// </summary>
			protected internal override void readImpl(BinaryReader In)
			{
				id = In.ReadInt16();
				value = readString(In);
			}

			protected internal override void writeImpl(BinaryWriter Out)
			{
				Out.Write(id);
				writeString(Out, value);
			}

			/// <summary>
			/// The header carries the kind of wrapper, while the body carries the caller's id,
			/// which allows any id under 10000 to be wrapped.
			/// </summary>
			protected internal override short getTypeId()
			{
				return MID_STRING;
			}

			protected internal override void toStringImpl(StringBuilder Out)
			{
				Out.Append(",value=");
				Out.Append(value);
			}

			public virtual string Value
			{
				get { return value; }
			}
		}

		/// <summary>
		/// Int message: the body is the short id and then a 4-byte int, so with a version byte the
		/// patched length is always 7.
		/// </summary>
		public class Int : Msg
		{
			private int value;

			public Int() : base(MID_INTERER)
			{
			}

			public Int(short id, int value) : base(id)
			{
				this.value = value;
			}

			/// <summary>
			/// The order of id and then value must match writeImpl exactly; no count or null marker
			/// is used.
			/// </summary>
			protected internal override void readImpl(BinaryReader In)
			{
				id = In.ReadInt16();
				value = In.ReadInt32();
			}

			protected internal override void writeImpl(BinaryWriter Out)
			{
				Out.Write(id);
				Out.Write(value);
			}

			protected internal override short getTypeId()
			{
				return MID_INTERER;
			}

			protected internal override void toStringImpl(StringBuilder Out)
			{
				Out.Append(",value=");
				Out.Append(value);
			}

			public virtual int Value
			{
				get { return value; }
			}
		}

		public class LongM : Msg
		{
			private long value;

			public LongM() : base(MID_LONG)
			{
			}

			public LongM(short id, long value) : base(id)
			{
				this.value = value;
			}

			protected internal override void readImpl(BinaryReader In)
			{
				id = In.ReadInt16();
				value = In.ReadInt64();
			}

			protected internal override void writeImpl(BinaryWriter Out)
			{
				Out.Write(id);
				Out.Write(value);
			}

			protected internal override short getTypeId()
			{
				return MID_LONG;
			}

			protected internal override void toStringImpl(StringBuilder Out)
			{
				Out.Append(",value=");
				Out.Append(value);
			}

			public virtual long Value
			{
				get { return value; }
			}
		}

		/// <summary>
		/// Float message: the body is the short id followed by a 4-byte float; the header type is
		/// MID_FLOAT.
		/// </summary>
		public class FloatM : Msg
		{
			private float value;

			public FloatM() : base(MID_SHORT)
			{
			}

			public FloatM(short id, float value) : base(id)
			{
				this.value = value;
			}

			protected internal override void readImpl(BinaryReader In)
			{
				id = In.ReadInt16();
				value = In.ReadSingle();
			}

			protected internal override void writeImpl(BinaryWriter Out)
			{
				Out.Write(id);
				Out.Write(value);
			}

			protected internal override short getTypeId()
			{
				return MID_FLOAT;
			}

			protected internal override void toStringImpl(StringBuilder Out)
			{
				Out.Append(",value=");
				Out.Append(value);
			}

			public virtual float Value
			{
				get { return value; }
			}
		}

		public class DoubleM : Msg
		{
			private double value;

			public DoubleM() : base(MID_DOUBLE)
			{
			}

			public DoubleM(short id, double value) : base(id)
			{
				this.value = value;
			}

			protected internal override void readImpl(BinaryReader In)
			{
				id = In.ReadInt16();
				value = In.ReadDouble();
			}

			protected internal override void writeImpl(BinaryWriter Out)
			{
				Out.Write(id);
				Out.Write(value);
			}

			protected internal override short getTypeId()
			{
				return MID_DOUBLE;
			}

			protected internal override void toStringImpl(StringBuilder Out)
			{
				Out.Append(",value=");
				Out.Append(value);
			}

			public virtual double Value
			{
				get { return value; }
			}
		}

		/// <summary>
		/// Boolean message: the body is the short id and then one byte written as 1 or 0; the
		/// header type is MID_BOOLEAN.
		/// </summary>
		public class Bool : Msg
		{
			private bool value;

			public Bool() : base(MID_BYTE)
			{
			}

			public Bool(short id, bool value) : base(id)
			{
				this.value = value;
			}

			protected internal override void readImpl(BinaryReader In)
			{
				id = In.ReadInt16();
				// Any non-zero byte reads as true here.
				value = In.ReadSByte() != 0;
			}

			protected internal override void writeImpl(BinaryWriter Out)
			{
				Out.Write(id);
				Out.Write((byte) (!value ? 0 : 1));
			}

			protected internal override short getTypeId()
			{
				return MID_BOOLEAN;
			}

			protected internal override void toStringImpl(StringBuilder Out)
			{
				Out.Append(",value=");
				Out.Append(value);
			}

			public virtual bool Value
			{
				get { return value; }
			}
		}

		/// <summary>
		/// Signed byte message: the body is the short id and then one signed byte, for a length of
		/// 4 with the version byte.
		/// </summary>
		public class ByteM : Msg
		{
			private sbyte value;

			public ByteM() : base(MID_BYTE)
			{
			}

			public ByteM(short id, sbyte value) : base(id)
			{
				this.value = value;
			}

			protected internal override void readImpl(BinaryReader In)
			{
				id = In.ReadInt16();
				value = In.ReadSByte();
			}

			protected internal override void writeImpl(BinaryWriter Out)
			{
				Out.Write(id);
				Out.Write(value);
			}

			protected internal override short getTypeId()
			{
				return MID_BYTE;
			}

			protected internal override void toStringImpl(StringBuilder Out)
			{
				Out.Append(",value=");
				Out.Append(value);
			}

			public virtual sbyte Value
			{
				get { return value; }
			}
		}

		/// <summary>
		/// Short message: the body is the short id followed by a short value, for a patched length
		/// of 5.
		/// </summary>
		public class ShortM : Msg
		{
			private short value;

			public ShortM() : base(MID_SHORT)
			{
			}

			public ShortM(short id, short value) : base(id)
			{
				this.value = value;
			}

			protected internal override void readImpl(BinaryReader In)
			{
				id = In.ReadInt16();
				value = In.ReadInt16();
			}

			protected internal override void writeImpl(BinaryWriter Out)
			{
				Out.Write(id);
				Out.Write(value);
			}

			protected internal override short getTypeId()
			{
				return MID_SHORT;
			}

			protected internal override void toStringImpl(StringBuilder Out)
			{
				Out.Append(",value=");
				Out.Append(value);
			}

			public virtual short Value
			{
				get { return value; }
			}

		}
	}
}
