using System.Collections.Generic;
using com.selmeren.util.support;

namespace com.selmeren.util
{
	/// <summary>
	/// Map.get for code that imports com.selmeren.util but not its support package. Where both are
	/// imported, this one is picked for a Dictionary (the closer type) and does the same as
	/// CollectionsExtensions.Get.
	/// </summary>
	public static class DictionaryExtensions
	{
		public static V Get<K, V>(this Dictionary<K, V> dictionary, K key)
		{
			return CollectionsExtensions.Get(dictionary, key);
		}
	}
}
