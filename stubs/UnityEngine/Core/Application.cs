// Stand-in for UnityEngine.Application (Unity engine): the running player on a machine that is
// not Android. OpenURL, ExternalEval and Quit are printed; Quit sets EngineLoop.QuitRequested.
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		internal static bool s_QuitRequested;
		private static int s_LoadedLevel;
		private static string s_LoadedLevelName = "Main";

		public static event LogCallback logMessageReceived;
		public static event LogCallback logMessageReceivedThreaded;

		internal static void RaiseLog(string condition, string stackTrace, LogType type)
		{
			LogCallback cb = logMessageReceived;
			if (cb != null && EngineLoop.OnMainThread) cb(condition, stackTrace, type);
			cb = logMessageReceivedThreaded;
			if (cb != null) cb(condition, stackTrace, type);
		}

		[Obsolete("Application.RegisterLogCallback is deprecated. Use Application.logMessageReceived instead.")]
		public static void RegisterLogCallback(LogCallback handler)
		{
			logMessageReceived += handler;
		}

		public static RuntimePlatform platform
		{
			get
			{
				if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) return RuntimePlatform.WindowsPlayer;
				if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX)) return RuntimePlatform.OSXPlayer;
				return RuntimePlatform.LinuxPlayer;
			}
		}

		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static bool isMobilePlatform { get { return false; } }
		public static bool isConsolePlatform { get { return false; } }
		public static bool runInBackground { get; set; }
		public static int targetFrameRate { get; set; } = -1;
		public static ThreadPriority backgroundLoadingPriority { get; set; }

		public static string identifier { get { return EngineLoop.ApplicationIdentifier; } }

		[Obsolete("bundleIdentifier is deprecated. Use identifier instead")]
		public static string bundleIdentifier { get { return EngineLoop.ApplicationIdentifier; } }

		public static string version { get { return EngineLoop.ApplicationVersion; } }
		public static string productName { get { return EngineLoop.ApplicationIdentifier; } }
		public static string companyName { get { return ""; } }
		public static string unityVersion { get { return "5.5.0f3"; } }

		public static string persistentDataPath
		{
			get
			{
				string path = Path.Combine(Directory.GetCurrentDirectory(), "persistent");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static string temporaryCachePath
		{
			get
			{
				string path = Path.Combine(Directory.GetCurrentDirectory(), "persistent", "cache");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
		public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }

		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
				foreach (CultureInfo ci in new[] { CultureInfo.CurrentUICulture })
					if (ci.Name.StartsWith("zh")) return ci.Name.Contains("Hant") || ci.Name.EndsWith("TW") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
				switch (lang)
				{
					case "de": return SystemLanguage.German;
					case "fr": return SystemLanguage.French;
					case "es": return SystemLanguage.Spanish;
					case "it": return SystemLanguage.Italian;
					case "pt": return SystemLanguage.Portuguese;
					case "nl": return SystemLanguage.Dutch;
					case "ru": return SystemLanguage.Russian;
					case "pl": return SystemLanguage.Polish;
					case "cs": return SystemLanguage.Czech;
					case "sk": return SystemLanguage.Slovak;
					case "tr": return SystemLanguage.Turkish;
					case "sv": return SystemLanguage.Swedish;
					case "da": return SystemLanguage.Danish;
					case "fi": return SystemLanguage.Finnish;
					case "no": case "nb": return SystemLanguage.Norwegian;
					case "hu": return SystemLanguage.Hungarian;
					case "ro": return SystemLanguage.Romanian;
					case "el": return SystemLanguage.Greek;
					case "ja": return SystemLanguage.Japanese;
					case "ko": return SystemLanguage.Korean;
					case "ar": return SystemLanguage.Arabic;
					case "he": return SystemLanguage.Hebrew;
					case "uk": return SystemLanguage.Ukrainian;
					case "bg": return SystemLanguage.Bulgarian;
					default: return SystemLanguage.English;
				}
			}
		}

		public static void OpenURL(string url)
		{
			Console.Out.WriteLine("Application.OpenURL: " + url);
		}

		[Obsolete("Application.ExternalEval is deprecated.")]
		public static void ExternalEval(string script)
		{
			Console.Out.WriteLine("Application.ExternalEval: " + script);
		}

		public static void ExternalCall(string functionName, params object[] args)
		{
			Console.Out.WriteLine("Application.ExternalCall: " + functionName);
		}

		public static void Quit()
		{
			Console.Out.WriteLine("Application.Quit");
			s_QuitRequested = true;
		}

		public static void Quit(int exitCode)
		{
			Console.Out.WriteLine("Application.Quit(" + exitCode + ")");
			s_QuitRequested = true;
		}

		// --- levels (the stand-in's one scene) ---

		[Obsolete("Use SceneManager.GetActiveScene")]
		public static int loadedLevel { get { return s_LoadedLevel; } }

		[Obsolete("Use SceneManager.GetActiveScene")]
		public static string loadedLevelName { get { return s_LoadedLevelName; } }

		[Obsolete("Use SceneManager.sceneCountInBuildSettings")]
		public static int levelCount { get { return 1; } }

		[Obsolete("Use SceneManager.LoadScene")]
		public static void LoadLevel(int index) { LoadScene(index, null); }

		[Obsolete("Use SceneManager.LoadScene")]
		public static void LoadLevel(string name) { LoadScene(-1, name); }

		internal static int LoadedLevelIndex { get { return s_LoadedLevel; } }
		internal static string LoadedLevelName { get { return s_LoadedLevelName; } }

		/// Loads a scene as Unity does, at the end of the frame: every root object that is not
		/// kept by DontDestroyOnLoad is destroyed, then EngineLoop.SceneBuilder builds the scene.
		internal static AsyncOperation LoadScene(int index, string name)
		{
			AsyncOperation op = new AsyncOperation();
			EngineLoop.s_PendingLoad = delegate
			{
				foreach (GameObject root in SceneRegistry.s_Roots.ToArray())
					if (!root.m_DontDestroyOnLoad && !root.m_Destroyed)
						Object.DestroyImmediate(root);
				if (index >= 0) s_LoadedLevel = index;
				if (name != null) s_LoadedLevelName = name;
				Time.LevelLoaded();
				if (EngineLoop.SceneBuilder != null)
					EngineLoop.SceneBuilder(s_LoadedLevel, s_LoadedLevelName);
				op.Complete();
			};
			return op;
		}
	}

	public enum ThreadPriority
	{
		Low = 0, BelowNormal = 1, Normal = 2, High = 4
	}
}
