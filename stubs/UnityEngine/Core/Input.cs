// Stand-in for UnityEngine.Input (Unity engine): a player with no keyboard, mouse or touch
// pressed. The stand-in's own tap and key calls (internal) can press a key or the pointer for
// one frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 rawPosition { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	public sealed class Input
	{
		private static readonly HashSet<KeyCode> s_QueuedDown = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
		private static Vector3 s_MousePosition;

		public static bool multiTouchEnabled { get; set; } = true;
		public static bool imeIsSelected { get { return false; } }
		public static string compositionString { get { return ""; } }
		public static string inputString { get { return ""; } }
		public static bool mousePresent { get { return true; } }
		public static bool touchSupported { get { return false; } }

		/// The stand-in's taps and keys: the key is down during the next frame.
		internal static void QueueKey(KeyCode key)
		{
			s_QueuedDown.Add(key);
		}

		internal static void SetPointer(Vector2 screenPosition)
		{
			s_MousePosition = new Vector3(screenPosition.x, screenPosition.y, 0f);
		}

		internal static void BeginFrame()
		{
			s_Up.Clear();
			foreach (KeyCode k in s_Held) s_Up.Add(k);
			s_Held.Clear();
			s_Down.Clear();
			foreach (KeyCode k in s_QueuedDown) { s_Down.Add(k); s_Held.Add(k); }
			s_QueuedDown.Clear();
		}

		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
		public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }
		public static bool GetKeyDown(string name) { return false; }
		public static bool GetKey(string name) { return false; }
		public static bool GetKeyUp(string name) { return false; }
		public static bool GetMouseButton(int button) { return s_Held.Contains(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return s_Down.Contains(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return s_Up.Contains(KeyCode.Mouse0 + button); }
		public static bool GetButton(string buttonName) { return false; }
		public static bool GetButtonDown(string buttonName) { return false; }
		public static bool GetButtonUp(string buttonName) { return false; }
		public static float GetAxis(string axisName) { return 0f; }
		public static float GetAxisRaw(string axisName) { return 0f; }
		public static bool anyKey { get { return s_Held.Count > 0; } }
		public static bool anyKeyDown { get { return s_Down.Count > 0; } }
		public static Vector3 mousePosition { get { return s_MousePosition; } }
		public static Vector2 mouseScrollDelta { get { return Vector2.zero; } }
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }

		public static Touch GetTouch(int index)
		{
			throw new UnityException("Index out of bounds.");
		}
	}
}
