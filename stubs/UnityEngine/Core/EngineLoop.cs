// Part of the Unity engine stand-in (no Unity counterpart): the frame loop and the few calls
// with which host/ and tests do the rest of the engine's part. Nothing in the stand-in runs by
// itself: EngineLoop.RunFrame() runs one frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineLoop
	{
		private static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		private static readonly List<Object> s_Destroys = new List<Object>();
		private static bool s_QuitMessagesSent;
		internal static Action s_PendingLoad;

		/// Called every frame after Update and the coroutines, before LateUpdate (DOTween's
		/// replacement is driven from here).
		public static event Action FrameHook;

		/// Builds the scene's own objects when a scene is loaded (Application.LoadLevel); host/
		/// sets it. It gets the index and the name of the scene last loaded by index and by name
		/// (0 and "" until then).
		public static Action<int, string> SceneBuilder;

		/// What Application.identifier (and bundleIdentifier) answers; host/ sets it for the game
		/// it starts.
		public static string ApplicationIdentifier = "com.selmeren.bingotournament";

		/// Set once Application.Quit has been called; host/ stops running frames then.
		public static bool QuitRequested { get { return Application.s_QuitRequested; } }

		/// Runs one frame: Start for scripts that have not started, Update, the coroutines,
		/// FrameHook, LateUpdate, the coroutines waiting for the end of the frame, the
		/// destructions asked for, a scene load asked for, and OnApplicationQuit after Quit.
		public static void RunFrame()
		{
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
				SendToAll("OnApplicationQuit", null);
			}
		}

		/// A key pressed on the device (its back button is KeyCode.Escape): Input.GetKeyDown
		/// answers true for it during the next frame.
		public static void PressKey(KeyCode key)
		{
			Input.QueueKey(key);
		}

		/// The app going to the background (paused) or coming back: OnApplicationPause to every
		/// awake script of an active object, as Unity sends it.
		public static void SendApplicationPause(bool paused)
		{
			SendToAll("OnApplicationPause", paused);
		}

		private static void SendToAll(string message, object arg)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (!mb.m_Destroyed && mb.m_Awoken && mb.m_GameObject.activeInHierarchy)
					Messages.Call(mb, message, arg);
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

		/// Object.Destroy: the object goes at the end of this frame.
		internal static void ScheduleDestroy(Object obj)
		{
			if (obj.m_DestroyPending) return;
			obj.m_DestroyPending = true;
			s_Destroys.Add(obj);
		}

		private static void RunDestroys()
		{
			Object[] due = s_Destroys.ToArray();
			s_Destroys.Clear();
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
	}
}
