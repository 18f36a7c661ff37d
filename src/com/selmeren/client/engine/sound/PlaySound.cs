/*
 * Plays a named clip from a sound group after a delay and keeps the scheduled tween. Stop can then
 * cancel a pending play and also stops the whole group, and disabling the component calls Stop.
 */
using System;
using UnityEngine;

using com.selmeren.util.support;
using DG.Tweening;

namespace com.selmeren.client.engine.sound
{
  public class PlaySound : MonoBehaviour
  {
    [SerializeField] private string groupName = "sfx/slot/symbol";

    [SerializeField] private string soundClipName;

    [SerializeField]  private float delay;
    [SerializeField]
    [Range(0f, 1f)] private double volume;

    /// <summary>
    /// Loop count and the cap on simultaneous instances are both passed straight to the play call.
    /// </summary>
    [SerializeField][Space(20)][Range(1, 999)] private int loopCount = 1;

    [Tooltip("Max count of sound per time")]
    [SerializeField]  private int maxSoundInstanceCount = int.MaxValue;

    private Tween playSoundTween;

    public PlaySound()
    {
    }

    public void Play()
    {
      playSoundTween = TweenMax.delayedCallSound(delay, () =>
      {
        SoundHelperWrapper.play(groupName, soundClipName, volume, loopCount, maxSoundInstanceCount);
      });
    }
    
    public void Stop()
    {
      playSoundTween.Kill();
      SoundHelperWrapper.stopGroup(groupName);
    }

    public void OnDisable()
    {
      Stop();
    }
  }

}
