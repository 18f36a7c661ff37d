// Stand-in for UnityEngine.Input (Unity engine): a device with no touch screen. A key pressed by
// EngineLoop.PressKey, or the pointer pressed by the stand-in's tap (as mouse button 0, at the
// tap's position), is down during the next frame and released in the frame after.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Touch
	{
		public Vector2 position { get; set; }
	}

	public sealed class Input
	{
		private static readonly HashSet<KeyCode> s_Queued = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
		private static Vector3 s_MousePosition;

		internal static void QueueKey(KeyCode key)
		{
			lock (s_Queued)
				s_Queued.Add(key);
		}

		/// Where the stand-in's tap touches the screen (in pixels).
		internal static void SetPointer(Vector2 screenPosition)
		{
			s_MousePosition = new Vector3(screenPosition.x, screenPosition.y, 0f);
		}

		internal static void BeginFrame()
		{
			s_Up.Clear();
			s_Up.UnionWith(s_Down);
			s_Down.Clear();
			lock (s_Queued)
			{
				s_Down.UnionWith(s_Queued);
				s_Queued.Clear();
			}
			s_Up.ExceptWith(s_Down);
		}

		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
		public static bool GetMouseButton(int button) { return s_Down.Contains(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return s_Down.Contains(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return s_Up.Contains(KeyCode.Mouse0 + button); }
		public static Vector3 mousePosition { get { return s_MousePosition; } }
		public static int touchCount { get { return 0; } }

		public static Touch GetTouch(int index)
		{
			throw new UnityException("Index out of bounds.");
		}
	}
}
