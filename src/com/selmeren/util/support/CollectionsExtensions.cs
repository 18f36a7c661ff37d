using System;
using System.Collections.Generic;

namespace com.selmeren.util.support
{
	/// <summary>
	/// Java collection calls on .NET collections. A map lookup of a missing key gives the value
	/// type's default (null, or 0 for numbers) instead of throwing, as Java's Map.get gives null;
	/// a null key is treated as missing.
	/// </summary>
	public static class CollectionsExtensions
	{
		public static V Get<K, V>(this IDictionary<K, V> dictionary, K key)
		{
			V value;
			if (key == null || !dictionary.TryGetValue(key, out value))
			{
				return default(V);
			}
			return value;
		}

		/// <summary>
		/// Sets the value and returns the one it replaced, or the default when the key was new.
		/// </summary>
		public static V Put<K, V>(this IDictionary<K, V> dictionary, K key, V value)
		{
			V old;
			dictionary.TryGetValue(key, out old);
			dictionary[key] = value;
			return old;
		}

		/// <summary>
		/// Removes the key if present; a missing or null key is ignored.
		/// </summary>
		public static bool RemoveSafe<K, V>(this IDictionary<K, V> dictionary, K key)
		{
			return key != null && dictionary.Remove(key);
		}

		public static T Get<T>(this IList<T> list, int index)
		{
			return list[index];
		}

		/// <summary>
		/// Walks from the nearer end. An index outside 0..Count-1 throws.
		/// </summary>
		public static T Get<T>(this LinkedList<T> list, int index)
		{
			if (index < 0 || index >= list.Count)
			{
				throw new ArgumentOutOfRangeException("index", index, "Index: " + index + ", Size: " + list.Count);
			}
			if (index < list.Count / 2)
			{
				LinkedListNode<T> node = list.First;
				for (int i = 0; i < index; i++)
				{
					node = node.Next;
				}
				return node.Value;
			}
			else
			{
				LinkedListNode<T> node = list.Last;
				for (int i = list.Count - 1; i > index; i--)
				{
					node = node.Previous;
				}
				return node.Value;
			}
		}

		/// <summary>
		/// The last element; throws on an empty list.
		/// </summary>
		public static T GetLast<T>(this IList<T> list)
		{
			if (list.Count == 0)
			{
				throw new InvalidOperationException("The list is empty");
			}
			return list[list.Count - 1];
		}

		public static bool IsEmpty<T>(this ICollection<T> collection)
		{
			return collection.Count == 0;
		}
	}
}
