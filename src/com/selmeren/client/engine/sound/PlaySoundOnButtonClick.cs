/*
 * Each click of this object's Button stops any earlier play, then plays the sound again.
 */
using UnityEngine.UI;

namespace com.selmeren.client.engine.sound
{
  public class PlaySoundOnButtonClick : PlaySound
  {
    public PlaySoundOnButtonClick()
    {

    }

    public void Start()
    {
      var button = GetComponent<Button>();
      button.onClick.AddListener(() =>
      {
        Stop();
        Play();
      });
    }
  }
}
