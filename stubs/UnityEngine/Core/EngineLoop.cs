// Part of the Unity engine stand-in (no Unity counterpart): the frame loop. host/ and tests
// call EngineLoop.RunFrame() to run one frame; nothing else in the stand-in runs by itself.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineLoop
	{
		private static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		private static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
		private static bool s_QuitMessagesSent;
		internal static Action s_PendingLoad;
		private static System.Threading.Thread s_MainThread;

		/// The thread that runs the frames (until the first frame, any thread counts as it).
		internal static bool OnMainThread
		{
			get { return s_MainThread == null || s_MainThread == System.Threading.Thread.CurrentThread; }
		}

		/// Called every frame after Update and the coroutines, before LateUpdate (DOTween's
		/// replacement and other stand-ins hook in here).
		public static event Action FrameHook;

		/// Builds the scene's own objects when a scene is (re)loaded (Application.LoadLevel,
		/// SceneManager.LoadScene); host/ sets it. It gets the scene's index and name.
		public static Action<int, string> SceneBuilder;

		/// What Application.identifier (bundleIdentifier) and productName answer; host/ sets it.
		public static string ApplicationIdentifier = "com.selmeren.bingotournament";

		/// What Application.version answers.
		public static string ApplicationVersion = "1.0";

		/// Set once Application.Quit has been called; host/ stops running frames then.
		public static bool QuitRequested { get { return Application.s_QuitRequested; } }

		/// Runs one frame: Start for new scripts, Update, coroutines and Invokes, FrameHook,
		/// LateUpdate, coroutines waiting for the end of the frame, then the destructions due.
		public static void RunFrame()
		{
			if (s_MainThread == null)
				s_MainThread = System.Threading.Thread.CurrentThread;
			Time.BeginFrame();
			Input.BeginFrame();

			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (!mb.m_Started && Runs(mb))
				{
					mb.m_Started = true;
					Messages.Call(mb, "Start");
				}

			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (mb.m_Started && Runs(mb))
					Messages.Call(mb, "Update");

			Coroutines.RunUpdatePhase();

			Action hook = FrameHook;
			if (hook != null)
			{
				try
				{
					hook();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}

			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (mb.m_Started && Runs(mb))
					Messages.Call(mb, "LateUpdate");

			Coroutines.RunEndOfFramePhase();

			RunDestroys();

			if (s_PendingLoad != null)
			{
				Action load = s_PendingLoad;
				s_PendingLoad = null;
				load();
			}

			if (Application.s_QuitRequested && !s_QuitMessagesSent)
			{
				s_QuitMessagesSent = true;
				foreach (MonoBehaviour mb in s_Behaviours.ToArray())
					if (!mb.m_Destroyed && mb.m_Awoken)
						Messages.Call(mb, "OnApplicationQuit");
			}
		}

		private static bool Runs(MonoBehaviour mb)
		{
			return !mb.m_Destroyed && mb.m_Enabled && mb.m_Awoken && mb.m_GameObject.activeInHierarchy;
		}

		internal static void Register(MonoBehaviour mb)
		{
			s_Behaviours.Add(mb);
		}

		internal static void Unregister(MonoBehaviour mb)
		{
			s_Behaviours.Remove(mb);
		}

		internal static IEnumerable<MonoBehaviour> Behaviours { get { return s_Behaviours.ToArray(); } }

		/// Destroy(obj[, t]): at the end of this frame, or of the first frame at or after time t.
		internal static void ScheduleDestroy(Object obj, float atTime)
		{
			if (obj.m_DestroyPending && atTime < 0f)
			{
				for (int i = 0; i < s_Destroys.Count; i++)
					if ((object)s_Destroys[i].Key == obj)
						s_Destroys[i] = new KeyValuePair<Object, float>(obj, -1f);
				return;
			}
			if (obj.m_DestroyPending) return;
			obj.m_DestroyPending = true;
			s_Destroys.Add(new KeyValuePair<Object, float>(obj, atTime));
		}

		private static void RunDestroys()
		{
			float now = Time.time;
			List<Object> due = new List<Object>();
			for (int i = 0; i < s_Destroys.Count; )
			{
				if (s_Destroys[i].Value <= now)
				{
					due.Add(s_Destroys[i].Key);
					s_Destroys.RemoveAt(i);
				}
				else
					i++;
			}
			foreach (Object o in due)
			{
				o.m_DestroyPending = false;
				if (o.m_Destroyed) continue;
				try
				{
					o.DestroyNow();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
		}

		/// A key pressed on the device (the back button is KeyCode.Escape): Input.GetKeyDown
		/// answers true for it during the next frame, Input.GetKeyUp the frame after.
		public static void PressKey(KeyCode key)
		{
			Input.QueueKey(key);
		}

		/// What the player does when the app goes to the background (paused) or comes back:
		/// OnApplicationFocus and OnApplicationPause to every awake script, as Unity sends them.
		public static void SendApplicationPause(bool paused)
		{
			if (paused)
			{
				SendToAll("OnApplicationFocus", false);
				SendToAll("OnApplicationPause", true);
			}
			else
			{
				SendToAll("OnApplicationPause", false);
				SendToAll("OnApplicationFocus", true);
			}
		}

		private static void SendToAll(string message, object arg)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (!mb.m_Destroyed && mb.m_Awoken && mb.m_GameObject.activeInHierarchy)
					Messages.Call(mb, message, arg);
		}
	}
}
