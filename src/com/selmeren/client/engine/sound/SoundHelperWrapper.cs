/*
 * Static facade over the SoundEngine taken from Env when the class is initialised; while that
 * engine is null, every call does nothing or returns null. It converts double arguments to float
 * and puts ContentFolder in front of file and sound names, so names passed here must leave that
 * prefix out. SoundClip strips the prefix again for its common-folder fallback.
 */
using DG.Tweening;
using UnityEngine;

namespace com.selmeren.client.engine.sound
{
	public class SoundHelperWrapper : MonoBehaviour
	{
		public const string TARGET_ID = "SoundHelperWrapper";
		
		/// <summary>
		/// Read once at type initialisation; an engine that Env provides later is not picked up.
		/// </summary>
		private static readonly SoundEngine helper = Env.GetAudioSystem();
		private static string contentFolder = string.Empty;

		public static string ContentFolder
		{
			get { return contentFolder; }
			set { contentFolder = value; }
		}

		public static void play(string groupName, string file, double vol = 1, int loops = 1,
			int maxSimultaneousInstances = int.MaxValue, string limitGroup = null)
		{
			if (helper != null)
			{
				// Groups and clips store the prefixed name, so setSoundVolume and setSoundVolumeTo
				// add the same prefix to match it.
				helper.playGroupSound(groupName, SoundHelperWrapper.ContentFolder + file, (float)vol, 
					loops, maxSimultaneousInstances, limitGroup);
			}
		}

		public static void stopGroup(string groupName)
		{
			if (helper != null)
			{
				helper.stopGroup(groupName);
			}
		}

		public static void setGroupVolume(string groupName, double volume)
		{
			if (helper != null)
			{
				helper.setGroupVolume(groupName, (float)volume);
			}
		}

		public static Tween setGroupVolumeTo(string groupName, double volumeTo, double duration, double delay = 0, bool killOnComplete = false)
		{
			if (helper != null)
			{
				return helper.setGroupVolumeTo(groupName, (float)volumeTo, (float)duration, (float)delay, killOnComplete);
			}
			return null;
		}

		public static void setSoundVolume(string groupName, string sound, double volume)
		{
			if (helper != null)
			{
				helper.setSoundVolume(groupName, SoundHelperWrapper.ContentFolder + sound, (float)volume);
			}
		}

		public static Tween setSoundVolumeTo(string groupName, string sound, double volumeTo, double duration, double delay = 0, bool killOnComplete = false)
		{
			if (helper != null)
			{
				return helper.setSoundVolumeTo(groupName, SoundHelperWrapper.ContentFolder + sound, (float)volumeTo, (float)duration, (float)delay, killOnComplete);
			}
			return null;
		}
	}
}
