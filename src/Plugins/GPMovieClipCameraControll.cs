/*
 * Registers itself as Instance when it wakes, starts the manager's Android resource loading as a
 * coroutine, and forwards each frame to GPMovieClipManager.RenderEvent.
 */
using com.selmeren.util;
using UnityEngine;

namespace Plugins
{
	public class GPMovieClipCameraControll : MonoBehaviour
	{
		public static GPMovieClipCameraControll Instance { get; set; }

		public GPMovieClipCameraControll()
		{
		}

		public void Awake()
		{
			Instance = this;
			StartCoroutine(GPMovieClipManager.LoadAndroidResources());
		}

		void Update()
		{
			GPMovieClipManager.RenderEvent();
		}
	}
}
