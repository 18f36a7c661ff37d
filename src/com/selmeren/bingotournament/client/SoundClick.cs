/*
 * On a pointer click it plays its clip through the shared audio system, looked up by clip name;
 * with no clip it stays silent.
 */
using com.selmeren.client;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace com.selmeren.bingotournament.client
{
    sealed class SoundClick : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField]
        private AudioClip sound;

        public void OnPointerClick(PointerEventData eventData)
        {
            if (sound != null) Env.GetAudioSystem().play(sound.name);
        }

        /// <summary>
        /// Replaces any clip set in the inspector; SoundClickManager uses it to add the default
        /// sound.
        /// </summary>
        public void SetSound(AudioClip defaultSound)
        {
            sound = defaultSound;
        }
    }
}
