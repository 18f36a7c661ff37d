// Stand-in for UnityEngine.Time (Unity engine): the real clock since the stand-in started,
// moved on a frame at a time by EngineLoop.RunFrame.
using System.Diagnostics;

namespace UnityEngine
{
	public class Time
	{
		private const float MaximumDeltaTime = 0.3333333f;
		private static readonly Stopwatch s_Clock = Stopwatch.StartNew();
		private static float s_Time;
		private static float s_DeltaTime;
		private static float s_UnscaledTime;
		private static float s_UnscaledDeltaTime;
		private static float s_TimeScale = 1f;
		private static int s_FrameCount;

		public static float time { get { return s_Time; } }
		public static float deltaTime { get { return s_DeltaTime; } }
		public static float unscaledTime { get { return s_UnscaledTime; } }
		public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }
		public static float realtimeSinceStartup { get { return (float)s_Clock.Elapsed.TotalSeconds; } }
		public static int frameCount { get { return s_FrameCount; } }

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = value < 0f ? 0f : value; }
		}

		/// Starts a frame: reads the clock and moves time on (a long pause counts, as in Unity,
		/// as at most a third of a second of game time).
		internal static void BeginFrame()
		{
			float now = realtimeSinceStartup;
			float dt = s_FrameCount == 0 ? 0f : now - s_UnscaledTime;
			s_UnscaledDeltaTime = dt;
			s_UnscaledTime = now;
			s_DeltaTime = Mathf.Min(dt, MaximumDeltaTime) * s_TimeScale;
			s_Time += s_DeltaTime;
			s_FrameCount++;
		}
	}
}
