/*
 * A node in a tree of sound groups. Each node holds clips and named child groups, and its
 * effective volume is its own factor times the factors of all its ancestors. Volume changes and
 * fades reach every clip in the subtree through updateVolume, and stop passes down the tree the
 * same way. A group detaches itself from its parent once it holds no clips and no children, so the
 * tree shrinks as clips finish; only the root, which has no parent, stays.
 */
using System.Collections.Generic;
using com.selmeren.util.support;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using CollectionsExtensions = com.selmeren.util.support.CollectionsExtensions;
using SequenceExtentions = com.selmeren.util.support.SequenceExtentions;

namespace com.selmeren.client.engine.sound
{
	public class SoundGroup
	{
		public string name;
		private SoundGroup parent;
		private float volume;
		private List<SoundClip> sounds;
		private Dictionary<string, SoundGroup> groups;
		private Tween tween;
		
		public SoundGroup(string name, SoundGroup parent = null) 
		{
			this.name = name;
			this.parent = parent;
			volume = 1;
			sounds = new List<SoundClip>();
			groups = new Dictionary<string, SoundGroup>();
		}

		public void add(SoundClip sound)
		{
			sounds.Add(sound);
			// setGroup also applies this group's effective volume to the clip.
			sound.setGroup(this);
		}

		public void remove(SoundClip sound)
		{
			sounds.Remove(sound);
			removeIfEmpty();
		}

		public int getNumOfInstances(string file)
		{
			// Counts matching clips in this group and in every group below it.
			int instances = 0;
			foreach (SoundClip s in sounds)
			{
				if (s.file == file)
				{
					instances++;
				}
			}
			if (!groups.IsEmpty())
			{
				foreach (SoundGroup group in groups.Values)
				{
					instances += group.getNumOfInstances(file);
				}
			}
			return instances;
		}
		
		public void stop()
		{
			killTween();

			// Loops over copies, because sound.stop ends the clip and removes it from sounds, and
			// group.stop removes the child from groups.
			var soundValues = new List<SoundClip>(sounds);
			foreach (SoundClip sound in soundValues)
			{
				sound.stop();
			}

			var groupValues = new List<SoundGroup>(groups.Values);
			foreach (SoundGroup group in groupValues)
			{
				group.stop();
			}

			if (parent != null)
			{
				parent.removeGroup(this);
			}
		}

		private void killTween()
		{
			if (tween != null)
			{
				tween.Kill();
				tween = null;
			}
		}
		
		public void updateVolume()
		{
			var groupVolume = getVolume();
			foreach (SoundClip sound in sounds)
			{
				sound.setGroupVolume(groupVolume);	
			}
			
			if (!groups.IsEmpty())
			{
				foreach (SoundGroup group in groups.Values)
				{
					group.updateVolume();
				}
			}
		}

		public float getVolume()
		{
			// For example, a parent at 0.5 and an own factor of 0.8 give 0.4.
			return parent != null ? parent.getVolume() * volume : volume;
		}

		public void setVolume(float volume)
		{
			killTween();
			this.volume = volume;
			updateVolume();
		}

		public Tween setVolumeTo(float volumeTo, float duration, float delay, bool killOnComplete)
		{
			killTween();
			// Fades the own factor, and each update pushes the new combined volume through the
			// subtree; with killOnComplete the group is stopped and detached when the fade ends.
			tween = DG.Tweening.TweenSettingsExtensions.OnComplete<TweenerCore<float, float, FloatOptions>>(
					DG.Tweening.TweenSettingsExtensions.OnUpdate<TweenerCore<float, float, FloatOptions>>(
						DG.Tweening.TweenSettingsExtensions.SetDelay<TweenerCore<float, float, FloatOptions>>(
							DOTween.To(
								() => volume, x => volume = x,
								volumeTo, duration), delay), updateVolume), killOnComplete ? (TweenCallback)(stop) : null);
			return tween;
		}

		public void setSoundVolume(string file, float volume)
		{
			// Matches direct clips only, unlike getNumOfInstances, which also searches subgroups.
			foreach (var sound in sounds)
			{
				if (sound.file == file)
				{
					sound.setVolume(volume);
				}
			}
		}
		
		public Tween setSoundVolumeTo(string file, float volumeTo, float duration, float delay, bool killOnComplete)
		{
			var tweens = new List<Tween>();
			foreach (var sound in sounds)
			{
				if (sound.file == file)
				{
					tweens.Add(sound.setVolumeTo(volumeTo, duration, delay, killOnComplete));
				}
			}
			// A single match returns its tween directly, several matches are joined in one
			// Sequence, and no match gives null.
			if (tweens.Count == 1)
			{
				return tweens[0];
			}
			if (tweens.Count > 1)
			{
				Sequence mySequence = DOTween.Sequence();
				SequenceExtentions.appendMultiple(mySequence, tweens.ToArray());
				return mySequence;
			}
			return null;
		}

		public SoundGroup getGroup(string name, bool create = false) 
		{
			SoundGroup group = groups.Get(name);
			if (group == null) {
				if (create) {
					group = new SoundGroup(name, this);
					groups.Put(name, group);
				}
			}
			return group;
		}

		public void removeGroup(SoundGroup group)
		{
			groups.Remove(group.name);
			removeIfEmpty();
		}

		private void removeIfEmpty()
		{
			// The removal cascades: removing this group can leave the parent empty, and the parent
			// then removes itself too.
			if (parent != null && groups.IsEmpty() && sounds.Count == 0)
			{
				parent.removeGroup(this);
			}
		}
	}
}
