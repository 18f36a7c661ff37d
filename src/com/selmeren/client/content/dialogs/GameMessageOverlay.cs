/*
 * Shows a short turn notice that names whose turn it is, with that player's avatar, and closes
 * itself when its alarm clock runs out. Create builds the notice from a prefab and wires the OK
 * button. On OK the overlay hides and, if the user ticked the box, records a don't-show-again
 * choice. A config switch decides whether that choice is stored per user or in the client
 * defaults.
 */
using System;
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using com.selmeren.util.support;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.dialogs {
    public class GameMessageOverlay : InternalDialog3D {

        /// <summary>
        /// Countdown length handed to the alarm clock before it fires TimeOut.
        /// </summary>
        private const int time = 5;
        [SerializeField] private Button buttonClose;
        [SerializeField] private Toggle checkBox;
        [SerializeField] private TextMeshProUGUI labelText;
        [SerializeField] private Text labelCheckBox;
        [SerializeField] private AvatarImageSquare avatar;
        [SerializeField] private AlarmClock alarmClock;

        private static readonly com.selmeren.util.support.Color textColor = new com.selmeren.util.support.Color( 0xA83B10u );

        public static GameMessageOverlay Create( data.player.BasicPlayer player ) {

            GameMessageOverlay go = Env.GetPrefab2<GameMessageOverlay>("GameMessageOverlay");
            go.RectTransform.SetLocation(150, 300); // this dialog is absolutely-positioned, so overwrite the location in the editor
            go.buttonClose.SetText(Env.GetString(DefaultKeySet.LB_OK));
            go.buttonClose.onClick.AddListener(go.buttonCloseActionPerformed);
            go.checkBox.isOn = false;

            // Names are compared in lower case, so 'AbC' and 'abc' both count as the local player
            // and get the your-turn text instead of the next-player text.
            string messageText = Env.GetString(!player.getName().ToLower().Equals(Env.GetMe().getName().ToLower()) ? DefaultKeySet.LB_PLAYER_IS_NEXT : DefaultKeySet.LB_IT_IS_YOUR_TURN);
            messageText = UIUtils.format(messageText, "<player>", player.getName());
            go.labelText.text = messageText;
            go.labelText.color = textColor;

            go.labelCheckBox.text = Env.GetString(DefaultKeySet.LB_DONT_SHOW_THIS_ANYMORE);
            go.labelCheckBox.color = textColor;

            player.ApplyAvatar(go.avatar);
            
            go.alarmClock.TotalTime = time;
            // TimeOut triggers Hide, so the overlay goes away after the countdown even if OK is
            // never pressed.
            go.alarmClock.TimeOut += go.Hide;
            go.alarmClock.StartTimer();

            return go;
        }

        private void buttonCloseActionPerformed() {
            Hide();
            // Only a ticked box writes the setting; leaving it unticked never clears an earlier
            // choice.
            if( checkBox.isOn ) {
                if( Env.GetBoolean( DefaultKeySet.STORE_YOUR_TURN_MESSAGE, false ) ) {
                    Env.SetUserValue( DefaultKeySet.USER_CFG_DONT_SHOW_WHO_TURNS, checkBox.isOn );
                } else {
                    Env.GetDefaults().put( DefaultKeySet.CLIENT_CFG_DONT_SHOW_WHO_TURNS, checkBox.isOn );
                }
            }
        }
    }
}
