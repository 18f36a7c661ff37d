/*
 * Central entry point for playback. It creates SoundClip objects, tracks running ones in two lists
 * (game sounds and announcements) and keeps a tree of named SoundGroups starting at root. play and
 * playAnnouncementSound start clips and apply the master volume. playGroupSound also places a clip
 * under a group path such as "a/b", so group volume changes and stops reach it. The master volume
 * is read from PlayerPrefs on each access and reads as zero while muted, and updateVolume pushes
 * it to every tracked clip. missedFiles is shared with SoundClip as a cache of names that failed
 * to load.
 */
using System;
using System.Collections.Generic;
using com.selmeren.client.data;
using DG.Tweening;
using UnityEngine;
using Logger = com.selmeren.util.Logger;
using Math = System.Math;

namespace com.selmeren.client.engine.sound
{
	public sealed class SoundEngine
	{
		internal List<SoundClip> gameSounds;
		internal List<SoundClip> announcements;
		internal SoundGroup root;
		internal readonly Dictionary<string, string> missedFiles  = new Dictionary<string, string>();
		private bool Mute = false;
		
		public SoundEngine() {
			gameSounds = new List<SoundClip>();
			announcements = new List<SoundClip>();
			root = new SoundGroup(null);
		}

		public float VolumeMaster {
			// The stored preference is clamped to 0..1; while Mute is set the property reads 0 and
			// the stored value stays unchanged.
			get { return (Mute) 
					? 0 
					: Mathf.Clamp(PlayerPrefs.GetFloat("VolumeMaster", 1), 0, 1); }
			set { PlayerPrefs.SetFloat("VolumeMaster", Mathf.Clamp(value, 0, 1));
					// Writing the preference reapplies the volume to all tracked clips through the
					// engine's updateVolume.
					Env.GetAudioSystem().updateVolume(); }
		}
		
		private SoundClip getPlayer() 
		{
			return new SoundClip(this);
		}

		public SoundClip play(string file, float vol = 1, int delay = -1, int loops = 1, bool canBeIgnored = false,
			int maxSimultaneousInstances = 3)
		{
			float volume = Math.Min(1, vol * Math.Max(0, VolumeMaster));
			// A silent request is dropped unless it loops more than 3 times; for example, vol 0
			// with loops 5 still creates a clip.
			if (volume > 0 || loops > 3)
			{
				if (canBeIgnored)
				{
					// Counts running game sounds that use the same file; once the count reaches
					// maxSimultaneousInstances (3 by default), the request is refused with null.
					int count = 0;
					foreach (SoundClip gameSound in gameSounds)
					{
						if (gameSound.file != null && gameSound.file == file)
						{
							count++;
						}
					}
					if (count >= maxSimultaneousInstances)
					{
						Logger.debug("[play] " + file + ", count: " + count);
						return null;
					}
				}

				SoundClip player = getPlayer();
				if (player != null)
				{
					// The clip is added before init because init may end it synchronously, and
					// onComplete then removes it from this list again.
					gameSounds.Add(player);
					player.init(file, vol, volume, delay, loops);
					// Reapplies the master factor on top of the clip's own vol, since init stored
					// vol as its original volume.
					player.setMasterVolume(Math.Max(0, VolumeMaster));
					return player;
				}
			}
			return null;
		}

		public SoundClip playAnnouncementSound(string file)
		{
			// Announcements play only when the ENABLE_ANNOUNCEMENT_SOUNDS setting is true, with
			// own volume 1, no delay and one loop.
			if (Env.GetBoolean(DefaultKeySet.ENABLE_ANNOUNCEMENT_SOUNDS, false))
			{
				float volume = Math.Max(0, VolumeMaster);
				if (volume > 0)
				{
					SoundClip player = getPlayer();
					if (player != null)
					{
						announcements.Add(player);
						player.init(file, 1, volume, -1, 1);
						player.setMasterVolume(Math.Max(0, VolumeMaster));
						return player;
					}
				}
			}
			return null;
		}
		
		private SoundGroup getGroup(string groupName, bool create = false) 
		{
			SoundGroup group = root;
			// Walks the slash-separated path from root; "music/intro" visits root, then music,
			// then intro. Without create it returns null at the first missing segment.
			foreach (string group1 in groupName.Split(new char[] { '/' }))
			{
				group = group.getGroup (group1, create);
				if(group == null)
					break;
			}

			return group;
		}

		public void playGroupSound(string groupName, string file, float vol = 1, int loops = 1,
			int maxSimultaneousInstances = int.MaxValue, string limitGroup = null)
		{
			SoundGroup group = getGroup(groupName, true);
			SoundClip player = null;
			// Without limitGroup, the limit is counted over all game sounds, and canBeIgnored is
			// set only when a limit was given. With limitGroup, the limit is counted inside the
			// resolved group and its subgroups.
			if (limitGroup == null)
			{
				player = play(file, vol, -1, loops, maxSimultaneousInstances != int.MaxValue, maxSimultaneousInstances);
			} else if (group == null || (maxSimultaneousInstances == int.MaxValue || group.getNumOfInstances(file) < maxSimultaneousInstances))
			{
				player = play(file, vol, -1, loops);
			}
			// A clip that has already ended (its file is missing) has no channel and joins no group.
			if (player != null && player.getChannel() != null) {
				// getGroup with create never returns null, so add always has a group to join.
				group = getGroup(groupName, true);
				group.add(player);
			}
		}
		
		public void stopGroup(string groupName) {
			SoundGroup group = getGroup(groupName, false);
			if (group != null) {
				group.stop();
			}
		}
		
		public void setGroupVolume(string groupName, float volume) 
		{
			SoundGroup group = getGroup(groupName, false);
			if (group != null) {
				group.setVolume(volume);
			}
		}
		
		public Tween setGroupVolumeTo(string groupName, float volumeTo, float duration, float delay = 0, bool killOnComplete = false)
		{
			SoundGroup group = getGroup(groupName, false);
			if (group != null) {
				return group.setVolumeTo(volumeTo, duration, delay, killOnComplete);
			}
			return null;
		}

		public void setSoundVolume(string groupName, string sound, float volume) {
			SoundGroup group = getGroup(groupName, false);
			if (group != null) {
				group.setSoundVolume(sound, volume);
			}
		}
		
		public Tween setSoundVolumeTo(string groupName, string sound, float volumeTo, float duration, float delay = 0, bool killOnComplete = false)
		{
			SoundGroup group = getGroup(groupName, false);
			if (group != null) {
				return group.setSoundVolumeTo(sound, volumeTo, duration, delay, killOnComplete);
			}
			return null;
		}
		
		private SoundClip playSound(string file, float originalVolume, float currentVolume, int delay, int loops) 
		{
			SoundClip player = getPlayer();
			if (player != null) 
			{
				player.init(file, originalVolume, currentVolume, delay, loops);
			}
			return player;
		}
		
		public void updateVolume()
		{
			// process updates
			float masterVolume = Math.Max(0, VolumeMaster);
			foreach (SoundClip sound in gameSounds)
			{
				sound.setMasterVolume(masterVolume);
			}
			// Announcements get the master value multiplied by itself; for example, 0.5 gives
			// 0.25.
			float announcementsVolume = masterVolume * Math.Max(0, VolumeMaster);
			foreach (SoundClip sound in announcements)
			{
				sound.setMasterVolume(announcementsVolume);
			}
		}

		public void clearMissedFiles()
		{
			missedFiles.Clear();
		}

		public void SetMute(bool mute)
		{
			Mute = mute;
			updateVolume();
		}
		
		public bool IsSoundOn()
		{
			// Reports the user's stored setting rather than the mute state: true when sound is
			// audible, or when muted but the stored volume is above zero.
			return VolumeMaster > 0 || 
				(Mute == true && Mathf.Clamp(PlayerPrefs.GetFloat("VolumeMaster", 1), 0, 1) > 0);
		}
	}
}
