/*
 * In-game menu dialog whose buttons call into the given YAIngameMenu presenter. Resume hides the
 * dialog, back returns to the main screen and close calls the presenter's close handler. The sound
 * button flips the checkbox and reports the new state. SetSoundEnable only updates the checkbox to
 * match a state set elsewhere.
 */
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using com.selmeren.client.gui;

using games.renranex.client.parts;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Env = com.selmeren.client.Env;
using InternalDialog3D = com.selmeren.client.gui.ugui.InternalDialog3D;

namespace games.renranex.client.hybrid
{
    public class YAHybridIngameMenu : InternalDialog3D
    {
        
        [SerializeField] private UnityEngine.UI.Button soundButton;
        [SerializeField] private UnityEngine.UI.Button BackToMenu;
        [SerializeField] private UnityEngine.UI.Button ResumeToGame;
        [SerializeField] private UnityEngine.UI.Button closeButton;
        
        [SerializeField] private UnityEngine.UI.Toggle checkBox;
        
        /// <summary>
        /// Adds the click listeners, so it is expected to run once per dialog.
        /// </summary>
        public void Init(YAIngameMenu yaIngameMenu)
        {
            UIUtils.SetOnClickListener(ResumeToGame, () => { Hide(); });
            UIUtils.SetOnClickListener(BackToMenu, () => { yaIngameMenu.BackToMain();});
            soundButton.SetText(Env.GetString(DefaultKeySet.LB_SOUND));

            // The toggle is flipped first and its new value is passed on, so the presenter
            // receives the state now shown.
            UIUtils.SetOnClickListener(soundButton, () =>{
                checkBox.isOn = !checkBox.isOn;
                yaIngameMenu.OnChangeSoundEnabledState(checkBox.isOn);
            });

            UIUtils.SetOnClickListener(closeButton, yaIngameMenu.ClosePressed);
            
        }
        
        /// <summary>
        /// Changes only the checkbox; it does not call OnChangeSoundEnabledState.
        /// </summary>
        public void SetSoundEnable(bool value)
        { 
             checkBox.isOn = value;

        }

        /// <summary>
        /// Allows the dialog to be dismissed by hotkey.
        /// </summary>
        public override bool CanHideByHotKey()
        {
            return true;
        }
    }
}
