// Stand-in for UnityEngine.SceneManagement (Unity engine): the stand-in's one scene. Loading a
// scene destroys what DontDestroyOnLoad does not keep and calls EngineLoop.SceneBuilder.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }

	public struct Scene
	{
		internal int m_Index;
		internal string m_Name;

		public string name { get { return m_Name; } }
		public int buildIndex { get { return m_Index; } }
		public string path { get { return "Assets/Scenes/" + m_Name + ".unity"; } }
		public bool isLoaded { get { return true; } }
		public bool IsValid() { return m_Name != null; }
		public int rootCount { get { return SceneRegistry.s_Roots.Count; } }

		public GameObject[] GetRootGameObjects()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in SceneRegistry.s_Roots)
				if (!go.m_Destroyed) list.Add(go);
			return list.ToArray();
		}

		public static bool operator ==(Scene lhs, Scene rhs) { return lhs.m_Index == rhs.m_Index && lhs.m_Name == rhs.m_Name; }
		public static bool operator !=(Scene lhs, Scene rhs) { return !(lhs == rhs); }
		public override bool Equals(object other) { return other is Scene && this == (Scene)other; }
		public override int GetHashCode() { return m_Index; }
	}

	public class SceneManager
	{
		public static int sceneCount { get { return 1; } }
		public static int sceneCountInBuildSettings { get { return 1; } }

		public static event Action<Scene, LoadSceneMode> sceneLoaded;
		public static event Action<Scene> sceneUnloaded;
		public static event Action<Scene, Scene> activeSceneChanged;

		public static Scene GetActiveScene()
		{
			Scene s = new Scene();
			s.m_Index = Application.LoadedLevelIndex;
			s.m_Name = Application.LoadedLevelName;
			return s;
		}

		public static Scene GetSceneAt(int index) { return GetActiveScene(); }

		public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex, LoadSceneMode.Single); }
		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
		public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { Loaded(Application.LoadScene(sceneBuildIndex, null)); }
		public static void LoadScene(string sceneName, LoadSceneMode mode) { Loaded(Application.LoadScene(-1, sceneName)); }
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Loaded(Application.LoadScene(sceneBuildIndex, null)); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return Loaded(Application.LoadScene(-1, sceneName)); }

		private static AsyncOperation Loaded(AsyncOperation op)
		{
			Scene before = GetActiveScene();
			op.completed += delegate
			{
				if (sceneUnloaded != null) sceneUnloaded(before);
				if (sceneLoaded != null) sceneLoaded(GetActiveScene(), LoadSceneMode.Single);
				if (activeSceneChanged != null) activeSceneChanged(before, GetActiveScene());
			};
			return op;
		}
	}
}
