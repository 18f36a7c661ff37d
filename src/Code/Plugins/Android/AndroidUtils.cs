using UnityEngine;

namespace Code.Plugins.Android
{
	/// <summary>
	/// Device log and device facts. On Android the lines go to the system log (android.util.Log)
	/// under the given tag; elsewhere to the engine's log.
	/// </summary>
	public static class AndroidUtils
	{
		private const string DEFAULT_TAG = "Unity";

		private static string manufacturer;

		public static void LogInfo(string message)
		{
			LogInfo(DEFAULT_TAG, message);
		}

		public static void LogInfo(string tag, string message)
		{
			if (!AndroidLog("i", tag, message))
			{
				Debug.Log(tag + ": " + message);
			}
		}

		public static void LogWarn(string message)
		{
			LogWarn(DEFAULT_TAG, message);
		}

		public static void LogWarn(string tag, string message)
		{
			if (!AndroidLog("w", tag, message))
			{
				Debug.LogWarning(tag + ": " + message);
			}
		}

		public static void LogError(string message)
		{
			LogError(DEFAULT_TAG, message);
		}

		public static void LogError(string tag, string message)
		{
			if (!AndroidLog("e", tag, message))
			{
				Debug.LogError(tag + ": " + message);
			}
		}

		/// <summary>
		/// A Samsung device: the store there is Samsung's.
		/// </summary>
		public static bool IsSamsungPlatform()
		{
			return "samsung".Equals(GetManufacturer(), System.StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// An Amazon device (Kindle Fire): the store there is Amazon's.
		/// </summary>
		public static bool IsAmazonPlatform()
		{
			return "amazon".Equals(GetManufacturer(), System.StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// The device maker from android.os.Build; empty when not on Android.
		/// </summary>
		private static string GetManufacturer()
		{
			if (manufacturer == null)
			{
				manufacturer = string.Empty;
				if (Application.platform == RuntimePlatform.Android)
				{
					AndroidJavaClass build = new AndroidJavaClass("android.os.Build");
					manufacturer = build.GetStatic<string>("MANUFACTURER") ?? string.Empty;
				}
			}
			return manufacturer;
		}

		private static bool AndroidLog(string level, string tag, string message)
		{
			if (Application.platform != RuntimePlatform.Android)
			{
				return false;
			}
			AndroidJavaClass log = new AndroidJavaClass("android.util.Log");
			log.CallStatic(level, tag, message ?? string.Empty);
			return true;
		}
	}
}
