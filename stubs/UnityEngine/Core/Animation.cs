// Stand-in for the Unity engine's legacy animation types (UnityEngine namespace): AnimationClip,
// Animation, AnimationCurve and Keyframe. Clips have a length; nothing is animated, but an
// AnimationCurve evaluates as Unity's does (Hermite between keys).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AnimationClip : Object
	{
		[field: SerializeField] public float length { get; set; }
		[field: SerializeField] public float frameRate { get; set; } = 60f;
		[field: SerializeField] public bool legacy { get; set; }
		[field: SerializeField] public WrapMode wrapMode { get; set; }
	}

	public sealed class AnimationState
	{
		internal AnimationClip m_Clip;
		internal string m_Name;
		public AnimationClip clip { get { return m_Clip; } }
		public string name { get { return m_Name; } }
		public float length { get { return (object)m_Clip == null ? 0f : m_Clip.length; } }
		public float time { get; set; }
		public float normalizedTime { get; set; }
		public float speed { get; set; } = 1f;
		public bool enabled { get; set; }
		public float weight { get; set; }
		public WrapMode wrapMode { get; set; }
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		private readonly List<AnimationState> m_States = new List<AnimationState>();
		private AnimationState m_Playing;
		private float m_PlayStart;

		[field: SerializeField] public AnimationClip clip { get; set; }
		[field: SerializeField] public bool playAutomatically { get; set; } = true;
		public WrapMode wrapMode { get; set; }

		public AnimationState this[string name]
		{
			get { foreach (AnimationState s in m_States) if (s.m_Name == name) return s; return null; }
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState s = new AnimationState();
			s.m_Clip = clip;
			s.m_Name = newName;
			m_States.Add(s);
		}

		public void RemoveClip(string clipName) { m_States.RemoveAll(s => s.m_Name == clipName); }
		public int GetClipCount() { return m_States.Count; }

		public bool isPlaying
		{
			get
			{
				if (m_Playing == null) return false;
				return m_Playing.wrapMode == WrapMode.Loop || Time.time - m_PlayStart < m_Playing.length;
			}
		}

		public bool IsPlaying(string name) { return isPlaying && m_Playing.m_Name == name; }

		public bool Play()
		{
			if ((object)clip == null) return false;
			AnimationState s = this[clip.name];
			if (s == null) { AddClip(clip, clip.name); s = this[clip.name]; }
			return Start(s);
		}

		public bool Play(string animation) { return Start(this[animation]); }
		public bool Play(PlayMode mode) { return Play(); }
		public bool Play(string animation, PlayMode mode) { return Play(animation); }
		public void CrossFade(string animation) { Play(animation); }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }

		private bool Start(AnimationState s)
		{
			if (s == null) return false;
			m_Playing = s;
			m_PlayStart = Time.time;
			return true;
		}

		public void Stop() { m_Playing = null; }
		public void Stop(string name) { if (m_Playing != null && m_Playing.m_Name == name) m_Playing = null; }
		public void Rewind() { m_PlayStart = Time.time; }
		public void Sample() { }

		public IEnumerator GetEnumerator() { return new List<AnimationState>(m_States).GetEnumerator(); }
	}

	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	[Serializable]
	public struct Keyframe
	{
		private float m_Time;
		private float m_Value;
		private float m_InTangent;
		private float m_OutTangent;

		public Keyframe(float time, float value) { m_Time = time; m_Value = value; m_InTangent = 0f; m_OutTangent = 0f; }
		public Keyframe(float time, float value, float inTangent, float outTangent) { m_Time = time; m_Value = value; m_InTangent = inTangent; m_OutTangent = outTangent; }

		public float time { get { return m_Time; } set { m_Time = value; } }
		public float value { get { return m_Value; } set { m_Value = value; } }
		public float inTangent { get { return m_InTangent; } set { m_InTangent = value; } }
		public float outTangent { get { return m_OutTangent; } set { m_OutTangent = value; } }
	}

	[Serializable]
	public class AnimationCurve
	{
		[SerializeField] private List<Keyframe> m_Keys = new List<Keyframe>();

		public AnimationCurve() { }

		public AnimationCurve(params Keyframe[] keys)
		{
			if (keys != null) m_Keys.AddRange(keys);
			m_Keys.Sort((a, b) => a.time.CompareTo(b.time));
		}

		public Keyframe[] keys
		{
			get { return m_Keys.ToArray(); }
			set { m_Keys = new List<Keyframe>(value ?? new Keyframe[0]); m_Keys.Sort((a, b) => a.time.CompareTo(b.time)); }
		}

		public int length { get { return m_Keys.Count; } }
		public Keyframe this[int index] { get { return m_Keys[index]; } }
		public WrapMode preWrapMode { get; set; }
		public WrapMode postWrapMode { get; set; }

		public int AddKey(float time, float value) { return AddKey(new Keyframe(time, value)); }

		public int AddKey(Keyframe key)
		{
			int i = 0;
			while (i < m_Keys.Count && m_Keys[i].time < key.time) i++;
			if (i < m_Keys.Count && m_Keys[i].time == key.time) return -1;
			m_Keys.Insert(i, key);
			return i;
		}

		public void RemoveKey(int index) { m_Keys.RemoveAt(index); }

		public float Evaluate(float time)
		{
			if (m_Keys.Count == 0) return 0f;
			if (time <= m_Keys[0].time) return m_Keys[0].value;
			Keyframe last = m_Keys[m_Keys.Count - 1];
			if (time >= last.time) return last.value;
			for (int i = 0; i < m_Keys.Count - 1; i++)
			{
				Keyframe a = m_Keys[i], b = m_Keys[i + 1];
				if (time > b.time) continue;
				float dt = b.time - a.time;
				if (dt <= 0f) return b.value;
				if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return a.value;
				float t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
				float h00 = 2f * t3 - 3f * t2 + 1f, h10 = t3 - 2f * t2 + t, h01 = -2f * t3 + 3f * t2, h11 = t3 - t2;
				return h00 * a.value + h10 * dt * a.outTangent + h01 * b.value + h11 * dt * b.inTangent;
			}
			return last.value;
		}

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			float tangent = timeEnd == timeStart ? 0f : (valueEnd - valueStart) / (timeEnd - timeStart);
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, tangent), new Keyframe(timeEnd, valueEnd, tangent, 0f));
		}

		public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
		}

		public static AnimationCurve Constant(float timeStart, float timeEnd, float value)
		{
			return new AnimationCurve(new Keyframe(timeStart, value, 0f, 0f), new Keyframe(timeEnd, value, 0f, 0f));
		}
	}
}
