/*
 * Plays one audio clip loaded from Unity resources on a throwaway GameObject, and removes it again
 * when the clip ends. SoundEngine creates the clip, adds it to one of its lists and calls init.
 * init starts playback at once or after a delay. A DOTween delayed call, sized to the clip length
 * times the loop count, then fires onComplete, which takes the clip out of the engine lists and
 * its SoundGroup and destroys the AudioSource object. The applied volume is the product of the
 * clip's own, master and group factors, and it is recomputed whenever any of them changes. Files
 * that fail to load are recorded in the engine's missedFiles map, and later requests for them end
 * at once.
 */
using System;
using System.Collections.Generic;
using com.selmeren.util.support;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using Exception = System.Exception;
using Logger = com.selmeren.util.Logger;
using Object = UnityEngine.Object;

namespace com.selmeren.client.engine.sound
{
	public class SoundClip
	{
		private SoundEngine engine;
		private bool canceled;
		/// <summary>
		/// Start delay in milliseconds; zero or a negative value starts playback at once.
		/// </summary>
		private int delay;
		private int loops;
		private int current;
		private AudioSource channel;
		private float volume = 1f;
		/// <summary>
		/// The clip's own volume factor before master and group scaling; setVolume and setVolumeTo
		/// change this value.
		/// </summary>
		private float originalVolume = 1f;
		private float masterVolume = 1f;
		private float groupVolume = 1f;
		internal string file;
		private SoundGroup group;
		private Tween tween;
		/// <summary>
		/// Delayed call that ends the clip when its playing time has passed.
		/// </summary>
		private Tween soundComplete;
		
		public SoundClip(SoundEngine engine)
		{
			this.engine = engine;
		}

		internal void init(string file, float originalVolume, float volume, int delay, int loops)
		{
			this.originalVolume = originalVolume;
			this.volume = volume;
			this.delay = delay;
			this.loops = loops;
			this.file = file;
			current = 0;
			if (file != null)
			{
				if (delay > 0)
				{
					// The delay is in milliseconds, so 500 becomes a 0.5 s delayed call; canceled
					// is checked again when the call fires.
					DOVirtual.DelayedCall(delay / 1000f, play);
				}
				else
				{
					play();
				}
			}
		}

		private void play()
		{
			// stop may run before a delayed start fires; a canceled clip then only cleans up and
			// plays nothing.
			if (!canceled)
			{
				playFile();
			}
			else
			{
				onComplete();
			}
		}

		private void playFile()
		{
			string filename = file;
			// A filename already in missedFiles skips loading and ends the clip at once, until
			// clearMissedFiles empties the map.
			if (engine.missedFiles.Get(filename) == null)
			{
				try
				{
					AudioClip audioClip = loadResource(filename);
					if (audioClip != null)
					{
						Logger.debug("[play] " + filename);
						channel = playSound(audioClip, loops, volume);
						if (channel != null)
						{
							addSoundCompleteEventListener(audioClip, onComplete);
						}
					}
					else
					{
						engine.missedFiles.Put(filename, filename);
						Logger.debug("cannot find the sound file: " + filename + ".mp3");
						onComplete();
					}
				}
				catch (Exception e)
				{
					engine.missedFiles.Put(filename, filename);
					Logger.debug(e, "cannot find the sound file: " + filename + ".mp3");
					onComplete();
				}
			}
			else
			{
				onComplete();
			}
		}
		
		/// <summary>
		/// Each step checks for or tolerates state that is already cleared, so calling it again
		/// leaves nothing behind.
		/// </summary>
		void onComplete()
		{
			engine.gameSounds.Remove(this);
			engine.announcements.Remove(this);
			if (channel != null)
			{
				Object.Destroy(channel.gameObject);
				channel = null;
			}
			if (group != null)
			{
				group.remove(this);
				group = null;
			}
			killTween();
			// Kills the completion timer when onComplete was reached through stop rather than
			// through the timer itself.
			if (soundComplete != null && soundComplete.IsPlaying())
			{
				soundComplete.Kill();
			}
		}

		void killTween()
		{
			if (tween != null)
			{
				tween.Kill();
				tween = null;
			}
		}
		
		public void setVolume(float volume)
		{
			killTween();
			originalVolume = volume;
			updateVolume();
		}
		
		public Tween setVolumeTo(float volumeTo, float duration, float delay, bool killOnComplete)
		{
			killTween();
			// Tweens originalVolume rather than the applied volume, and each update reapplies the
			// master and group factors through updateVolume; with killOnComplete the clip is
			// stopped when the fade ends.
			tween = 
				DG.Tweening.TweenSettingsExtensions.OnUpdate<TweenerCore<float, float, FloatOptions>>(
					DG.Tweening.TweenSettingsExtensions.OnComplete<TweenerCore<float, float, FloatOptions>>(
						DG.Tweening.TweenSettingsExtensions.SetDelay<TweenerCore<float, float, FloatOptions>>(
							DOTween.To(
								() => originalVolume, x => originalVolume = x,
								volumeTo, duration), delay), killOnComplete ? (TweenCallback)(stop) : null),
					updateVolume);
			return tween;
		}

		internal void setGroupVolume(float groupVolume)
		{
			this.groupVolume = groupVolume;
			updateVolume();
		}
		
		internal void setMasterVolume(float masterVolume)
		{
			this.masterVolume = masterVolume;
			updateVolume();
		}

		private void updateVolume()
		{
			// Volume between 0.0 and 1.0, where 0.0 is silence and 1.0 is full volume.
			volume = Mathf.Min(1, Mathf.Max(0, originalVolume * masterVolume * groupVolume));
			if (channel != null) 
			{
				channel.volume = volume;
			}
		}

		public void stop()
		{
			// canceled is set before the channel check, so a clip whose delayed start is still
			// pending ends without sound when the delay fires.
			canceled = true;
			killTween();
			if (channel != null)
			{
				channel.Stop();
				loops = -1;
				onComplete();
			}
		}

		public AudioSource getChannel()
		{
			return channel;
		}
		
		internal void setGroup(SoundGroup group)
		{
			// Takes the group's combined volume at once, so a newly grouped clip matches the other
			// clips in that group.
			this.group = group;
			if (group != null)
			{
				setGroupVolume(group.getVolume());	
			}
		}
		
		/// <summary>
		/// Tries four resource paths in order and returns the first hit: audio/&lt;content
		/// folder&gt;/file, audio/common/file, the content folder's subfolder for the system
		/// language, and last the content folder's common subfolder with any ContentFolder prefix
		/// stripped from the name. Returns null when all four miss.
		/// </summary>
		private AudioClip loadResource(string filename)
		{
			string resPath = "audio/" + Env.GetContentFolder() + "/";
			AudioClip audioClip = Resources.Load(resPath + filename) as AudioClip;
			if (audioClip == null)
			{
				audioClip = Resources.Load("audio/common/" + filename) as AudioClip;
			}
			if (audioClip == null)
			{
				audioClip = Resources.Load(resPath + Locale.SystemLanguageToSupportedLocale().getLanguage() + "/" + filename) as AudioClip;
				if (audioClip == null)
				{
					string filenameWithoutContentFolder = !String.IsNullOrEmpty(SoundHelperWrapper.ContentFolder)
						? filename.Replace(SoundHelperWrapper.ContentFolder, string.Empty)
						: filename;
					audioClip = Resources.Load(resPath + "common/" + filenameWithoutContentFolder) as AudioClip;
				}
			}
			return audioClip;
		}
		
		private AudioSource playSound(AudioClip sound, int loops, float volume)
		{
			GameObject gameObject = new GameObject("One shot audio:" + sound.name);
			AudioSource channel = gameObject.AddComponent<AudioSource>();
			channel.clip = sound;
			channel.volume = volume;
			// Any count above 1 loops the AudioSource with no end of its own; the completion timer
			// is what stops it.
			channel.loop = loops > 1;
			channel.Play();
			return channel;
		}

		private void addSoundCompleteEventListener(AudioClip sound, TweenCallback onComplete)
		{
			// For example, a 2 s clip with loops 3 ends after 6 s, and with loops 1 it ends after
			// 2 s.
			soundComplete = DOVirtual.DelayedCall(sound.length * loops, onComplete);
		}
	}
}
