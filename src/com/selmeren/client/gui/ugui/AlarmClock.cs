using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.gui.ugui
{
    /// <summary>
    /// Counts down TotalTime seconds in its label and tells TimeOut when the time is up.
    /// </summary>
    public class AlarmClock : MonoBehaviour
    {
        public delegate void TimeOutHandler();

        [SerializeField] private Graphic label;

        private float endTime;
        private bool running;
        private int shown = -1;

        /// <summary>
        /// Length of the countdown in seconds, read by StartTimer.
        /// </summary>
        public int TotalTime { get; set; }

        public event TimeOutHandler TimeOut;

        /// <summary>
        /// Seconds as "m:ss", or "h:mm:ss" when asked for hours or from one hour up.
        /// </summary>
        public static string FormatTime(int seconds, bool showHours = false)
        {
            if (seconds < 0)
            {
                seconds = 0;
            }
            int h = seconds / 3600;
            int m = seconds / 60 % 60;
            int s = seconds % 60;
            if (showHours || h > 0)
            {
                return h + ":" + m.ToString("00") + ":" + s.ToString("00");
            }
            return m + ":" + s.ToString("00");
        }

        public void StartTimer()
        {
            endTime = Time.time + TotalTime;
            running = true;
            shown = -1;
            Show(TotalTime);
        }

        private void Update()
        {
            if (!running)
            {
                return;
            }
            int left = Mathf.CeilToInt(endTime - Time.time);
            if (left <= 0)
            {
                running = false;
                Show(0);
                if (TimeOut != null)
                {
                    TimeOut();
                }
                return;
            }
            Show(left);
        }

        private void Show(int seconds)
        {
            if (seconds != shown)
            {
                shown = seconds;
                label.SetText(FormatTime(seconds));
            }
        }
    }
}
