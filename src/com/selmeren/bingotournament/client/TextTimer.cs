using com.selmeren.client.gui.ugui;
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.client.components;
using com.selmeren.client;
using com.selmeren.util;

namespace com.selmeren.bingotournament.client
{
    /// <summary>
    /// Timer that also shows the remaining time as formatted text on a Graphic label.
    /// </summary>
    sealed class TextTimer : JTimer
    {
        [SerializeField]
        private Graphic label;

        protected override void updateSeconds(int time, bool init = false)
        {
            // The base update runs first, then the label is rewritten with the same value.
            base.updateSeconds(time, init);
            label.SetText(AlarmClock.FormatTime(time));
        }
    }
}
