// Stand-in for UnityEngine.SceneManagement (Unity engine): the stand-in's one scene, its root
// objects, and loading it again as Application.LoadLevel does.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public GameObject[] GetRootGameObjects()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in SceneRegistry.s_Roots)
				if (!go.m_Destroyed) list.Add(go);
			return list.ToArray();
		}
	}

	public class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene(); }

		public static void LoadScene(int sceneBuildIndex) { Application.LoadScene(sceneBuildIndex, null); }
	}
}
