/*
 * Holds configuration parameters in two maps, explicit values and fallback defaults, and answers
 * typed lookups from them. Each typed getter reads values first, then defaults, then the caller's
 * fallback, and writes what it settled on back through put, so the next read finds it in values
 * already converted. put and putDefault convert an incoming string to the type of the entry it
 * replaces (int, bool, Color or string), so the first typed entry for a key fixes how later
 * strings for it are parsed. MergeParams copies platform-suffixed entries onto their base names
 * once the values are loaded.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using com.selmeren.util.support;
using com.selmeren.client.data;
using com.selmeren.client.gui;
using UnityEngine;
using System.Linq;
using Code.Plugins.Android;
using com.selmeren.client;
using Color = com.selmeren.util.support.Color;

namespace com.selmeren.util
{
	public sealed class Defaults
	{

		/// <summary>
		/// Baseline entries, read only when a key has no entry in values; replace and RemoveAll
		/// also edit them.
		/// </summary>
		private Dictionary<object, object> defaults;
		/// <summary>
		/// Overrides and cached lookups; the typed getters write their resolved results here.
		/// </summary>
		private Dictionary<object, object> values;

		public Defaults ()
		{
			// Both maps start with room for 700 entries, so neither has to regrow before it holds
			// that many.
			defaults = new Dictionary<object, object> (700);
			values = new Dictionary<object, object> (700);
		}

		/// <summary>
		/// Neither map stores null, because putDefault and put remove the key instead, so null here
		/// means only that the key is absent.
		/// </summary>
		private object getDefault (object key)
		{
			object value = null;
			if (defaults.ContainsKey (key)) {
				value = defaults [key];
			}
			return value;
		}

		private object getValue (object key)
		{
			object value = null;
			if (values.ContainsKey (key)) {
				value = values [key];
			}
			return value;
		}

		/// <summary>
		/// Puts the default value.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="value">Value.</param>
		public void putDefault (object key, object value)
		{
			// A null value removes the default. Otherwise a string is converted to the type of the
			// default it replaces: "12" over an int 5 is stored as 12, and "true" over a bool is
			// stored as true. With no earlier default, the value is stored as given. int.Parse and
			// Convert.ToBoolean throw on text they cannot read, and by then the old default has
			// already been removed.
			lock (defaults) {
				if (value == null) {
					defaults.RemoveSafe (key);
				} else {
					object vDefault = getDefault (key);
					if (vDefault != null) {
						// Dictionary.Add throws on an existing key, so the old default has to be
						// removed before the converted value is added.
						defaults.RemoveSafe (key);
					}
					
					if (value is string) {
						if (vDefault is string) {
							defaults.Add (key, value.ToString ());
						} else if (vDefault is int) {
							defaults.Add (key, int.Parse (value.ToString ()));
						} else if (vDefault is bool) {
							defaults.Add (key, System.Convert.ToBoolean (value.ToString ()));
						} else if (vDefault is Color) {
							defaults.Add (key, parseColor (value.ToString ()));
						} else {
							defaults.Add (key, value);
						}
					} else {
						defaults.Add (key, value);
					}
				}
			}
		}

		/// <summary>
		/// Puts the value.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="value">Value.</param>
		public object put (object key, object value)
		{
			// Returns the previous value, or the default when there was none. A null value deletes
			// only the override and returns what it held, leaving any default for later reads to
			// fall back to.
			lock (values) {
				if (value == null) {
					object old = values.ContainsKey (key) ? values [key] : null;
					values.RemoveSafe (key);
					return old;
				} else {
					object vOld = getValue (key);
					if (vOld == null) {
						vOld = getDefault (key);
					}

					// A string is converted to the type of the current value or, failing that, the
					// default. Over an int, "42" becomes 42, while a non-numeric string throws
					// from int.Parse and leaves the old value in place. Over a bool, "1" becomes
					// true and other text goes through bool.TryParse, so "yes" becomes false.
					// Non-string values are stored unchanged, whatever type they replace.
					if (value is string) {
						if (vOld is string) {
							values [key] = value.ToString ();
						} else if (vOld is int) {
							values [key] = int.Parse (value.ToString ());
						} else if (vOld is bool) {
							string s = value.ToString ();
							if (s.Equals ("1")) {
								values [key] = true;
							} else {
								bool b;
								bool.TryParse (s, out b);
								values [key] = b;
							}
						} else if (vOld is Color) {
							values [key] = parseColor (value.ToString ());
						} else {
							values [key] = value;
						}
					} else {
						values [key] = value;
					}

					// The debug key is matched case-insensitively and ends up stored as a bool,
					// overriding the conversion above. "yes", "true" or "1" turn it on and raise
					// the logger to level 2 if debug logging is off; turning it off leaves the log
					// level alone.
					if (key.ToString ().Equals (DefaultKeySet.DEBUG, System.StringComparison.OrdinalIgnoreCase)) {
						bool debug = value.ToString ().Equals ("yes", System.StringComparison.OrdinalIgnoreCase) 
							|| value.ToString ().EqualsIgnoreCase ("true") 
							|| value.ToString ().Equals ("1");
						if (debug && !Logger.isDebugEnabled()) {
							Logger.info("set debug log level");
							Logger.setLevel(2);
						}
						values[key] = debug;
					}
					
					return vOld;
				}
			}
		}

		/// <summary>
		/// gets the value, if not found in overriding value map return the default value from default configs
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="aDefault">value object to return as default</param>
		public object get (object key, object aDefault)
		{
			// Unlike the typed getters, this does no conversion and writes nothing back.
			object value = getValue (key);
			if (value == null) {
				value = getDefault (key);
				if (value == null) {
					value = aDefault;
				}
			}
			return value;
		}
		
		/// <summary>
		/// Gets the value.
		/// </summary>
		/// <param name="key">Key.</param>
		public object get (object key)
		{
			return get (key, null);
		}

		/// <summary>
		/// Determines if the specified key exists.
		/// </summary>
		/// <returns><c>true</c> if the specified key exists in either value or default map; otherwise, <c>false</c>.</returns>
		/// <param name="key">The key.</param>
		public bool exists (object key)
		{
			// A key found only in defaults is copied into values, so calling exists also
			// materialises that default.
			object value = getValue (key);
			if (value == null) {
				value = getDefault (key);
				if (value != null) {
					Logger.debug ("Param ", key, "@", getString (DefaultKeySet.GAME_PLATFORM), "-", getString (DefaultKeySet.GAME_LANGUAGE), " not found. Default value: ", value);
					put (key, value);
				}
			}
			return value != null;
		}

		public string getString (object key, string aDefault)
		{
			// With no override, the default or aDefault is logged and cached through put. A null
			// result makes put remove the key instead, so the miss repeats on every call.
			object value = getValue (key);
			if (value == null) {
				value = getDefault (key);
				if (value == null) {
					value = aDefault;
				}
				// The log text calls getString for the platform and language keys; skipping that
				// for those two keys stops the lookup from recursing into itself.
				if (!key.Equals (DefaultKeySet.GAME_PLATFORM) && !key.Equals (DefaultKeySet.GAME_LANGUAGE)) {
					Logger.debug ("Param ", key, "@", getString (DefaultKeySet.GAME_PLATFORM), "-", getString (DefaultKeySet.GAME_LANGUAGE), " not found. Default value: ", value);
				} else {
					Logger.debug ("Param ", key, " not found. Default value: ", value);
				}
				put (key, value);
			}
		
			if (value == null) {
				return null;
			} else {
				string valueStr = value.ToString ();
				// Only the returned text goes through UIUtils.StripSomeTags; the cached value
				// keeps its "<html>" prefix, so this runs on every read.
				if (valueStr.StartsWith ("<html>")) {
					return UIUtils.StripSomeTags (valueStr);
				}
				return valueStr;
			}
		}

		/// <summary>
		/// gets the String value that corresponds to the givenkey, if none is found returns the key itself
		/// also set it to be returned on next get() calls
		/// </summary>
		/// <param name="key">Key.</param>
		public string getString (object key)
		{
			// With neither value nor default, the key's own text is returned and cached:
			// getString("TITLE") yields "TITLE".
			return getString (key, key.ToString ());
		}

		public int getInt (object key)
		{
			return getInt (key, 0);
		}

		public int getInt (object key, int aDefault)
		{
			// First tier: a string override is replaced by its parsed int, so "42" is cached as 42
			// and later reads skip parsing. Convert.ToInt32 rounds a double override to the
			// nearest integer, with halves going to even.
			object value = getValue (key);
			if (value is IConvertible) {
				try {
					// Convert.ToInt32 on a non-numeric string throws FormatException, which the
					// catch below handles, so the lookup falls through to the default.
					int i = System.Convert.ToInt32 (value);
					if (value is string) {
						put (key, i);
					}
					return i;
				} catch (System.InvalidCastException) {
				} catch (System.FormatException) {
				}
			}

			// Second tier: the default is cached in values, as the parsed int when it was a string
			// and otherwise as the original object, so a double default stays a double there.
			value = getDefault (key);
			if (value is IConvertible) {
				try {
					int i = System.Convert.ToInt32 (value);
					Logger.debug ("Param ", key, "@", getString (DefaultKeySet.GAME_PLATFORM), "-", getString (DefaultKeySet.GAME_LANGUAGE), " not found. Default value: ", i);
					if (value is string) {
						put (key, i);
					} else {
						put (key, value);
					}
					return i;
				} catch (System.InvalidCastException) {
				} catch (System.FormatException) {
				}
			} 

			// Third tier: aDefault is cached too, so the miss is logged once. Because it now sits
			// in values, a later putDefault for this key is hidden behind it.
			Logger.debug ("Param ", key, "@", getString (DefaultKeySet.GAME_PLATFORM), "-", getString (DefaultKeySet.GAME_LANGUAGE), " not found. Default value: ", aDefault);
			put (key, aDefault);
			return aDefault;
		}

		public long getLong (object key)
		{
			return getLong (key, 0);
		}

		public long getLong (object key, long aDefault)
		{
			// Same three tiers as getInt. Any exception from converting the override sends the
			// lookup on to the default.
			object value = getValue (key);
			if (value is IConvertible) {
				try {
					long l = System.Convert.ToInt64 (value);
					if (value is string) {
						put (key, l);
					}
					return l;
				} catch (System.Exception) {
				}
			}

			value = getDefault (key);
			if (value is IConvertible) {
				try {
					long l = System.Convert.ToInt64 (value);
					Logger.debug ("Param ", key, "@", getString (DefaultKeySet.GAME_PLATFORM), "-", getString (DefaultKeySet.GAME_LANGUAGE), " not found. Default value: ", l);
					if (value is string) {
						put (key, l);
					} else {
						put (key, value);
					}
					return l;
				} catch (System.InvalidCastException) {
				}
			} 

			Logger.debug ("Param ", key, "@", getString (DefaultKeySet.GAME_PLATFORM), "-", getString (DefaultKeySet.GAME_LANGUAGE), " not found. Default value: ", aDefault);
			put (key, aDefault);
			return aDefault;
		}

		public double getDouble (object key)
		{
			return getDouble (key, 0.0d);
		}

		public double getDouble (object key, double aDefault)
		{
			object value = getValue (key);
			if (value is IConvertible) {
				try {
					double d = System.Convert.ToDouble (value);
					if (value is string) {
						put (key, d);
					}
					return d;
				} catch (System.InvalidCastException) {
				} catch (System.FormatException) {
				}
			}

			value = getDefault (key);
			if (value is IConvertible) {
				try {
					double d = System.Convert.ToDouble (value);
					Logger.debug ("Param ", key, "@", getString (DefaultKeySet.GAME_PLATFORM), "-", getString (DefaultKeySet.GAME_LANGUAGE), " not found. Default value: ", d);
					if (value is string) {
						put (key, d);
					} else {
						put (key, value);
					}
					return d;
				} catch (System.InvalidCastException) {
				} catch (System.FormatException) {
				}
			} 

			Logger.debug ("Param ", key, "@", getString (DefaultKeySet.GAME_PLATFORM), "-", getString (DefaultKeySet.GAME_LANGUAGE), " not found. Default value: 0.0");
			put (key, aDefault);
			return aDefault;
		}

		public bool getBoolean (object key, bool aDefault = false, bool suppressWarning = false)
		{
			// Only bool and string overrides count; any other type, such as an int, is passed over
			// in favour of the default. "1" is taken as true, and other strings go through
			// Convert.ToBoolean, which accepts "true" or "false" in any case and throws
			// FormatException otherwise. The result is cached as a bool.
			object value = getValue (key);
			if (value is bool)
				return (bool)value;
			if (value is string) {
				if (value.Equals ("1")) {
					put (key, true);
					return true;
				}
				bool b = System.Convert.ToBoolean ((string)value);
				put (key, b);
				return b;
			} 

			// A bool default is cached as found and a string default as converted. suppressWarning
			// silences only these debug messages, not the caching.
			value = getDefault (key);
			if (value is bool) {
				if (!suppressWarning)
					Logger.debug ("Param ", key, "@", getString (DefaultKeySet.GAME_PLATFORM), "-", getString (DefaultKeySet.GAME_LANGUAGE), " not found. Default value: ", value);
				put (key, value);
				return (bool)value;
			}
			if (value is string) {
				bool b = System.Convert.ToBoolean ((string)value);
				if (!suppressWarning)
					Logger.debug ("Param ", key, "@", getString (DefaultKeySet.GAME_PLATFORM), "-", getString (DefaultKeySet.GAME_LANGUAGE), " not found. Default value: ", b);
				put (key, b);
				return b;
			} 

			if (!suppressWarning)
				Logger.debug ("Param ", key, "@", getString (DefaultKeySet.GAME_PLATFORM), "-", getString (DefaultKeySet.GAME_LANGUAGE), " not found. Default value: ", aDefault);
			put (key, aDefault);
			return aDefault;
		}

		public Color getColor (object key)
		{
			object value = getValue (key);
			if (value is Color) {
				return (Color)value;
			}
			// parseColor returns white when it cannot read the text, so an override that parses to
			// white is treated as unusable and the lookup moves on to the default.
			if (value is string) {
				Color color = parseColor (value.ToString ());
				if (color != Color.white) {
					put (key, color);
					return color;
				}
			} 

			value = getDefault (key);
			if (value is Color) {
				Logger.debug ("Param ", key, "@", getString (DefaultKeySet.GAME_PLATFORM), "-", getString (DefaultKeySet.GAME_LANGUAGE), " not found. Default value: ", value);
				put (key, value);
				return (Color)value;
			}
			if (value is string) {
				Color color = parseColor (value.ToString ());
				Logger.debug ("Param ", key, "@", getString (DefaultKeySet.GAME_PLATFORM), "-", getString (DefaultKeySet.GAME_LANGUAGE), " not found. Default value: ", color);
				put (key, color);
				return color;
			} 

			// Unlike the other getters, nothing is cached when no colour is found, so every such
			// call logs again.
			Logger.debug ("Param ", key, "@", getString (DefaultKeySet.GAME_PLATFORM), "-", getString (DefaultKeySet.GAME_LANGUAGE), " not found. Default value: null");
			return null;
		}

		private Color parseColor (string value)
		{
			// Three readings are tried in order: hex, decimal, then hex after dropping the first
			// character. Any run of decimal digits is also valid hex, so "255" is read as 0x255.
			// "#FF8800" fails the first two readings and is read as 0xFF8800 from "FF8800". Null,
			// or text that all three reject with FormatException, yields white.
			Color color = Color.white;
			if (value != null) {
				try {
					color = new Color (uint.Parse (value, System.Globalization.NumberStyles.HexNumber));
				} catch (System.FormatException) {
					try {
						color = new Color (uint.Parse (value));
					} catch (System.FormatException) {
						try {
							color = new Color (uint.Parse (value.Substring (1), System.Globalization.NumberStyles.HexNumber));
						} catch (System.FormatException) {
						}
					}
				}
			}
			return color;
		}

		public void replace (string target, string replacement)
		{
			// Plain substring replacement on each string value in both maps; values of other types
			// are left alone. Keys are copied first, so entries are reassigned only after
			// enumeration of the key collection has ended.
			lock (values) {
				List<object> valuesKeys = new List<object> ();
				foreach (object key in values.Keys) {
					valuesKeys.Add (key);
				}
				object[] keys = valuesKeys.ToArray ();
				foreach (object key in keys) {
					object value = getValue (key);
					if (value is string) {
						value = ((string)value).Replace (target, replacement);
						values [key] = value;
					}
				}
			}
			
			lock (defaults) {
				List<object> defaultsKeys = new List<object> ();
				foreach (object key in defaults.Keys) {
					defaultsKeys.Add (key);
				}
				object[] keys = defaultsKeys.ToArray ();
				foreach (object key in keys) {
					object value = getDefault (key);
					if (value is string) {
						value = ((string)value).Replace (target, replacement);
						defaults [key] = value;
					}
				}
			}
		}

		public void RemoveAllUserCfg ()
		{
			// Drops each string key that starts with USER_CFG_ from both maps.
			RemoveAll ("^USER_CFG_.*");
		}

		public void RemoveAll (string regex)
		{
			// Regex.IsMatch searches anywhere in the key, so a pattern without ^ also removes keys
			// that merely contain a match.
			Regex removeCriteria = new Regex (regex);
			RemoveAll (values, removeCriteria);
			RemoveAll (defaults, removeCriteria);
		}

		private void RemoveAll (Dictionary<object, object> dictionary, Regex removeCriteria)
		{
			lock (dictionary) {
				// Keys are copied into a list so entries can be removed while looping. Non-string
				// keys never match.
				foreach (var item in new List<object>(dictionary.Keys)) {
					string key = item as string;
					if (!string.IsNullOrEmpty(key) && removeCriteria.IsMatch(key)) {
						dictionary.RemoveSafe(key);
					}
				}
			}
		}

		public void MergeParams()
		{
			// put takes this same lock again from inside it; C# locks are re-entrant on the same
			// thread, so the nested call does not block.
			lock (this.values) 
			{
				string runOS = GetRuntimeOS();
				if (!string.IsNullOrEmpty(runOS))
				{
					// The keys are snapshotted because put may add base-name entries during the
					// loop. The foreach casts each key to string, so every key in values must be a
					// string when this runs.
					object[] valuesKeys = (this.values.Keys.Select(key => key)).ToArray();
					Dictionary<string, int> mergedParamsWithPriority = new Dictionary<string, int>();
					foreach (string valueKey in valuesKeys) 
					{
						// A key qualifies when it contains the OS name and ends with one of the
						// suffixes from GetPrioritizedEndsWith.
						if (valueKey.Contains(runOS) && CheckParamEndsWith(valueKey)) 
						{
							// The base name is cut one character before the first occurrence of
							// the OS name: on Android, "SHOP_URL_ANDROID" (OS at index 9) becomes
							// "SHOP_URL". A base name that itself contains the OS text is cut at
							// that earlier point.
							string paramNameMergeTo = valueKey.Remove(valueKey.IndexOf(runOS, System.StringComparison.Ordinal) - 1);
							int priority = GetParamMergePriority(valueKey);
							// Keys arrive in dictionary order, so a more specific suffix wins only
							// through its higher priority. At equal priority, the later key
							// overwrites the earlier merge.
							if (priority >= mergedParamsWithPriority.Get(paramNameMergeTo)) 
							{
								Logger.info("[MergeParams] Merging param: " + valueKey + "  into param: " + paramNameMergeTo);

								mergedParamsWithPriority.Put(paramNameMergeTo, priority);
								// Merging goes through put, so a string is converted to the type
								// the base entry already has.
								this.put(paramNameMergeTo, this.values[valueKey]);
							}
							else
							{
								Logger.info("[MergeParams] Skipping param: " + valueKey + " due to param has less priority than already merged one!");
							}
						}
					}
				}
				else
				{
					Logger.warn("[MergeParams] Unsupported runtime OS detected: " + UnityEngine.Application.platform);
				}
			}
		}

		private string GetRuntimeOS()
		{
			// Platforms other than iPhone and Android yield an empty string, which MergeParams
			// reports as unsupported.
			if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer) 
			{
				return "IOS"; 
			}
			else if (UnityEngine.Application.platform == RuntimePlatform.Android)
			{
				return "ANDROID";
			}
			return String.Empty;
		}

		private string GetRuntimeSubOS()
		{
			// Samsung is checked before Amazon, so if both report true the sub-OS is SAMSUNG.
			if (AndroidUtils.IsSamsungPlatform())
			{
				return "SAMSUNG";
			}
			if (AndroidUtils.IsAmazonPlatform())
			{
				return "AMAZON";
			}
			return String.Empty;
		}

		private string GetRuntimeDeviceType()
		{
			return Env.LayoutType.ToString ();
		}

		private string[] GetPrioritizedEndsWith()
		{
			var runOS = this.GetRuntimeOS();
			var runSubOS = GetRuntimeSubOS();
			var runDeviceType = GetRuntimeDeviceType();
			// The index in this array is the merge priority. With OS "ANDROID", device type T and
			// sub-OS "SAMSUNG", the suffixes are "ANDROID" (0), "ANDROID_T" (1), "ANDROID_SAMSUNG"
			// (2) and "ANDROID_SAMSUNG_T" (3); without a sub-OS only the first two exist.
			var prioritizedStrings = new string[ string.IsNullOrEmpty(runSubOS) ? 2 : 4];
			if (!String.IsNullOrEmpty(runOS))
			{
				prioritizedStrings[0] = $"{runOS}";
				prioritizedStrings[1] = $"{runOS}_{runDeviceType}";
			}
			if (!String.IsNullOrEmpty(runSubOS))
			{
				prioritizedStrings[2] = $"{runOS}_{runSubOS}";
				prioritizedStrings[3] = $"{runOS}_{runSubOS}_{runDeviceType}";
			}
			return prioritizedStrings;
		}

		private bool CheckParamEndsWith(string key)
		{
			var prioritizedEndsWith = this.GetPrioritizedEndsWith();
			return prioritizedEndsWith.Any(key.EndsWith);
		}

		private int GetParamMergePriority(string key)
		{
			// The first suffix the key ends with gives its priority. -1 means no match, but
			// MergeParams calls this only after CheckParamEndsWith has succeeded.
			var prioritizedEndsWith = this.GetPrioritizedEndsWith();
			for (int i = 0; i < prioritizedEndsWith.Length; i++)
			{
				if (key.EndsWith(prioritizedEndsWith[i]))
				{
					return i;
				}
			}
			return -1;
		}
	}
}
