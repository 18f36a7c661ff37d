// Stand-in for the Unity engine's animation assets and legacy component (UnityEngine
// namespace): AnimationClip (a length), Animation (a component that can be disabled), and
// AnimationCurve with its Keyframes, which evaluates as Unity's does (Hermite between keys;
// a curve with no keys answers 0).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AnimationClip : Object
	{
		/// <summary>
		/// Settable here, whereas Unity's AnimationClip.length is read-only.
		/// </summary>
		[field: SerializeField] public float length { get; set; }
	}

	/// <summary>
	/// None of Unity's Animation members, such as Play, exist here, so nothing plays a clip.
	/// </summary>
	public sealed class Animation : Behaviour
	{
	}

	[Serializable]
	public struct Keyframe
	{
		[SerializeField] private float m_Time;
		[SerializeField] private float m_Value;
		[SerializeField] private float m_InTangent;
		[SerializeField] private float m_OutTangent;

		public Keyframe(float time, float value) { m_Time = time; m_Value = value; m_InTangent = 0f; m_OutTangent = 0f; }
		public Keyframe(float time, float value, float inTangent, float outTangent) { m_Time = time; m_Value = value; m_InTangent = inTangent; m_OutTangent = outTangent; }

		/// <summary>
		/// These are read-only here, whereas Unity's Keyframe also lets time, value and the
		/// tangents be set.
		/// </summary>
		public float time { get { return m_Time; } }
		public float value { get { return m_Value; } }
		public float inTangent { get { return m_InTangent; } }
		public float outTangent { get { return m_OutTangent; } }
	}

	/// <summary>
	/// Unlike Unity's AnimationCurve, this one has no AddKey, MoveKey or wrap modes, so the keys
	/// are fixed once the curve is built.
	/// </summary>
	[Serializable]
	public class AnimationCurve
	{
		[SerializeField] private List<Keyframe> m_Keys = new List<Keyframe>();

		public AnimationCurve(params Keyframe[] keys)
		{
			if (keys != null) m_Keys.AddRange(keys);
			m_Keys.Sort((a, b) => a.time.CompareTo(b.time));
		}

		public Keyframe[] keys { get { return m_Keys.ToArray(); } }
		public int length { get { return m_Keys.Count; } }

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
	}
}
