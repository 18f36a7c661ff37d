/*
 * Plays the sound on every enable; the base OnDisable stops it.
 */
using UnityEngine;

using com.selmeren.util.support;
using DG.Tweening;

namespace com.selmeren.client.engine.sound
{
  public class PlaySoundOnEnable : PlaySound
  {
    public PlaySoundOnEnable()
    {
    }

    public void OnEnable()
    {
      Play();
    }
  }

}
