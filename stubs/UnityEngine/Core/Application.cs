// Stand-in for UnityEngine.Application (Unity engine): the running player, on a machine that is
// not Android. OpenURL, ExternalEval and Quit are printed; Quit sets EngineLoop.QuitRequested.
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public class Application
	{
		internal static bool s_QuitRequested;
		private static int s_LoadedLevel;
		private static string s_LoadedLevelName = "";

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
		public static int targetFrameRate { get; set; } = -1;

		public static string identifier { get { return EngineLoop.ApplicationIdentifier; } }

		[Obsolete("bundleIdentifier is deprecated. Use identifier instead")]
		public static string bundleIdentifier { get { return EngineLoop.ApplicationIdentifier; } }

		public static string unityVersion { get { return "5.5.0f3"; } }

		/// The folder "persistent" under the working directory, made when first asked for.
		public static string persistentDataPath
		{
			get
			{
				string path = Path.Combine(Directory.GetCurrentDirectory(), "persistent");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		/// The language of the machine's culture (English for one not listed).
		public static SystemLanguage systemLanguage
		{
			get
			{
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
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
					case "nb": case "nn": case "no": return SystemLanguage.Norwegian;
					case "hu": return SystemLanguage.Hungarian;
					case "ro": return SystemLanguage.Romanian;
					case "el": return SystemLanguage.Greek;
					case "ja": return SystemLanguage.Japanese;
					case "ko": return SystemLanguage.Korean;
					case "zh": return SystemLanguage.Chinese;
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

		public static void Quit()
		{
			Console.Out.WriteLine("Application.Quit");
			s_QuitRequested = true;
		}

		[Obsolete("Use SceneManager.GetActiveScene")]
		public static int loadedLevel { get { return s_LoadedLevel; } }

		[Obsolete("Use SceneManager.LoadScene")]
		public static void LoadLevel(int index) { LoadScene(index, null); }

		[Obsolete("Use SceneManager.LoadScene")]
		public static void LoadLevel(string name) { LoadScene(-1, name); }

		/// Loads a scene (by index, or by name with index -1) as Unity does, at the end of the
		/// frame: every root object that DontDestroyOnLoad does not keep is destroyed, then
		/// EngineLoop.SceneBuilder builds the scene.
		internal static void LoadScene(int index, string name)
		{
			EngineLoop.s_PendingLoad = delegate
			{
				foreach (GameObject root in SceneRegistry.s_Roots.ToArray())
					if (!root.m_DontDestroyOnLoad && !root.m_Destroyed)
						Object.DestroyImmediate(root);
				if (name == null)
					s_LoadedLevel = index;
				else
					s_LoadedLevelName = name;
				if (EngineLoop.SceneBuilder != null)
					EngineLoop.SceneBuilder(s_LoadedLevel, s_LoadedLevelName);
			};
		}
	}
}
