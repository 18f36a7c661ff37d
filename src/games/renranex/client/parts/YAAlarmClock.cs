/*
 * Counts down a turn clock, shows the seconds as text and drives an Animator through its red and
 * blue states. Each tick redraws the label. Each time update checks whether the main time has
 * reached zero. If reserve seconds were set, the clock switches to red once and restarts on the
 * reserve. Without a reserve, an optional hurry-up cue fires once when the remaining seconds reach
 * a set value. becomeBlue clears the red flag so either switch can happen again.
 */
using com.selmeren.client;
using com.selmeren.client.components;
using com.selmeren.client.gui.ugui;
using com.selmeren.util.support;
using TMPro;
using UnityEngine;
using Color = com.selmeren.util.support.Color;

namespace games.renranex.client.parts
{
    public class YAAlarmClock : JTimer
    {
        protected static readonly Color BLUE = new Color(0x245E);

        protected static readonly Color RED = new Color(0x5E0000);

        [SerializeField]
        private Animator anim;

        [SerializeField]
        private TextMeshProUGUI text;

        [SerializeField]
        private TextMeshProUGUI hurryUpText;

        /// <summary>
        /// Sound played for each remaining second at or below timeToBecomeNoTime; while it is null,
        /// no warning plays.
        /// </summary>
        protected string sound = null;
        protected int reservedTime = 0;
        /// <summary>
        /// Threshold in seconds for the warning sound. setTimeToBecomeRed writes it, but the red
        /// switch itself is driven by reservedTime, not by this value.
        /// </summary>
        protected int timeToBecomeNoTime = 10;
        protected int seconds;

        protected int gameTime = 5;
        /// <summary>
        /// Guards both red switches so each fires only once until becomeBlue resets it.
        /// </summary>
        protected bool red = false;
        protected bool hurryUpEnabled = false;
        protected int hurryUpTimeLeft = 10;

        public event System.Action OnUpdate
        {
            add { this.ActionPerformedWeak += value; }
            remove { this.ActionPerformedWeak -= value; }
        }

        public void setSound(string sound)
        {
            this.sound = sound;
        }

        public void setHurryUp(bool enabled, int time = 10)
        {
            hurryUpEnabled = enabled;
            hurryUpTimeLeft = time;
            hurryUpText.text = Env.GetString("LB_HURRY_UP");
        }

        public void setTimeToBecomeRed(int timeToBecomeRed)
        {
            this.timeToBecomeNoTime = timeToBecomeRed;
        }

        public int getSeconds()
        {
            return this.seconds;
        }

        protected void playWarningSound(long time)
        {
            Env.GetAudioSystem().play(sound, 1.0f, -1, 1, false, 3);
        }

        protected override void updateSeconds(int time, bool init = false)
        {
            // Negative time is stored as 0, so getSeconds and the label never go below zero.
            seconds = time >= 0 ? time : 0;

            // With the default of 10, the sound plays at 10, 9 ... 1, but not at 0 and not during
            // initialization.
            if (time > 0 && time <= this.timeToBecomeNoTime)
            {
                if (this.sound != null && !init)
                {
                    playWarningSound(time);
                }
            }
        }

        protected override void updateTime(long current, bool init = false)
        {
            base.updateTime(current, init);

            // Fires when the main clock first reaches 0 with a reserve set. For example,
            // reservedTime 30 gives a second run from 30, and the red flag keeps this from
            // repeating.
            if (current == 0 && !init && !red && this.reservedTime > 0)
            {
                if (anim != null)
                {
                    anim.SetTrigger("playRed");
                }
                red = true;
                setCurrentTime(this.reservedTime);
                start();
            }
            // Compares the seconds last stored by updateSeconds. With a hurry-up time of 10, the
            // trigger fires when 10 remain, and the red flag blocks a repeat.
            if(!red && hurryUpEnabled && reservedTime == 0 && seconds == hurryUpTimeLeft)
            {
                if (anim != null)
                {
                    anim.SetTrigger("playAndStopRed");
                }
                red = true;
            }
        }

        protected override void tick()
        {
            base.tick();
            updateText();
        }

        protected void updateText()
        {
            text.text = AlarmClock.FormatTime(seconds);
        }

        public void becomeBlue()
        {
            if (red)
            {
                if (anim != null)
                {
                    anim.SetTrigger("playBlue");
                }
                this.red = false;
            }
        }

        public void setTotalGameTime(int gameTime)
        {
            this.setTotalTime(gameTime);
            this.gameTime = gameTime;
        }

        public void setReservedTime(int time)
        {
            this.reservedTime = time;
        }

        public void becomeRed()
        {
            if (anim != null)
            {
                anim.SetTrigger("playRed");
            }
            red = true;
            // Unlike the automatic switch in updateTime, this loads the reserve but does not call
            // start.
            this.setCurrentTime(this.reservedTime);
        }

        public void synch(int t)
        {
            // t is in seconds and the clock in milliseconds, so only a different whole second
            // resets it. For example, at 12500 ms a call with t = 12 changes nothing, while t = 11
            // sets 11000.
            if ((int) getCurrentTime() / 1000 != t) setCurrentTime(t * 1000);
        }

        public override long getCurrentTime()
        {
            // A positive syncTime takes precedence over the timer's own count.
            if (syncTime > 0) return syncTime;
            return base.getCurrentTime();
        }

        public bool isStarted()
        {
            return Started;
        }
    }
}
