// Stand-in for UnityEngine.Time (Unity engine): the real clock since start, advanced a frame at
// a time by EngineLoop.RunFrame.
using System.Diagnostics;

namespace UnityEngine
{
	public class Time
	{
		private static readonly Stopwatch s_Clock = Stopwatch.StartNew();
		private static float s_Time;
		private static float s_DeltaTime;
		private static float s_UnscaledTime;
		private static float s_UnscaledDeltaTime;
		private static float s_SmoothDeltaTime;
		private static float s_LevelLoadTime;
		private static float s_TimeScale = 1f;
		private static int s_FrameCount;

		public static float time { get { return s_Time; } }
		public static float deltaTime { get { return s_DeltaTime; } }
		public static float unscaledTime { get { return s_UnscaledTime; } }
		public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }
		public static float smoothDeltaTime { get { return s_SmoothDeltaTime; } }
		public static float timeSinceLevelLoad { get { return s_Time - s_LevelLoadTime; } }
		public static float realtimeSinceStartup { get { return (float)s_Clock.Elapsed.TotalSeconds; } }
		public static int frameCount { get { return s_FrameCount; } }
		public static float fixedTime { get { return s_Time; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float maximumDeltaTime { get; set; } = 0.3333333f;
		public static int captureFramerate { get; set; }

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = value < 0f ? 0f : value; }
		}

		/// Starts a frame: reads the clock and moves time on.
		internal static void BeginFrame()
		{
			float now = realtimeSinceStartup;
			float dt = now - s_UnscaledTime;
			if (s_FrameCount == 0 && dt > maximumDeltaTime) dt = 0f;
			s_UnscaledDeltaTime = dt;
			s_UnscaledTime = now;
			float scaled = Mathf.Min(dt, maximumDeltaTime) * s_TimeScale;
			s_DeltaTime = scaled;
			s_Time += scaled;
			s_SmoothDeltaTime = s_FrameCount == 0 ? scaled : s_SmoothDeltaTime * 0.8f + scaled * 0.2f;
			s_FrameCount++;
		}

		internal static void LevelLoaded()
		{
			s_LevelLoadTime = s_Time;
		}
	}
}
