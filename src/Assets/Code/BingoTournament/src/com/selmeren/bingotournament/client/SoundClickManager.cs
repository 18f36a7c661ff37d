/*
 * Adds a click sound to buttons as they get selected. Each frame it checks the UI element that the
 * EventSystem currently has selected. If that element has a Button and no SoundClick yet, it
 * attaches a SoundClick carrying the clip set in the inspector.
 */
using com.selmeren.bingotournament.client;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Code.BingoTournament.src.com.selmeren.bingotournament.client
{
    sealed class SoundClickManager : MonoBehaviour
    {
        [SerializeField]
        private AudioClip defaultSound;

        private void Update()
        {
            if (EventSystem.current != null)
            {
                GameObject selectedGO = EventSystem.current.currentSelectedGameObject;
                if (selectedGO != null)
                {
                    // Only buttons without a SoundClick get one, so repeated frames never stack
                    // components and a clip set on a button beforehand is kept.
                    if (selectedGO.GetComponent<Button>() != null && selectedGO.GetComponent<SoundClick>() == null)
                    {
                        var soundPlayer = selectedGO.AddComponent<SoundClick>();
                        soundPlayer.SetSound(defaultSound);
                    }
                }
            }
        }
    }
}
