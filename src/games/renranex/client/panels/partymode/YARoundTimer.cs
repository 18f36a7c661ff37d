/*
 * Counts a round down from the inherited time in milliseconds and shows the remainder as four
 * single digits for minutes and seconds. Each tick derives the remaining seconds from Time.time.
 * synchTime lets a server value pull the local count back in line once it drifts by more than two
 * seconds.
 */
using System;
using games.renranex.client.engine;
using games.renranex.common.cmd;
using com.selmeren.client;
using com.selmeren.client.components;
using com.selmeren.client.sound;
using com.selmeren.nio;
using UnityEngine;
using TMPro;

namespace games.renranex.client.panels.partymode
{
    public class YARoundTimer : JTimer
    {
        [SerializeField]
        TextMeshProUGUI secA, secB, minA, minB;
        protected long current = 0;
        int lastKnowRoundTime = -1;
        
        protected override void updateSeconds(int time, bool init = false)
        {
            // Splits whole seconds into digits; 125 gives minA 0, minB 2, secA 0 and secB 5.
            long minA = time / 60 / 10;
            long minB = time / 60 % 10;
            long secA = time % 60 / 10;
            long secB = (time % 60) % 10;

            if (time < 10 && time > 0)
            {
                setDigitsColor(Color.red);
                
                YAEnginePartyMode engine = (YAEnginePartyMode)((PDClient)Env.GetClient()).getEngine();
                // Within the last nine seconds, the warning plays only when the new last digit
                // differs from the one still shown, which happens once per second. It also needs
                // this object to be active, the no-spins screen to be hidden and the round to have
                // been bought.
                if (gameObject.activeSelf && !this.secB.text.Equals(Convert.ToString(secB)) && !engine.getGamePanel().getNoSpinsLeftScreen().isVisible() && engine.getGamePanel().isBoughtRound())
                    Env.GetAudioSystem().play("round_timer_warning", 1f, -1, 1, false, 3);
            }
            else
            {
                setDigitsColor(Color.white);
            }

            this.minA.text = Convert.ToString(minA);
            this.minB.text = Convert.ToString(minB);
            this.secA.text = Convert.ToString(secA);
            this.secB.text = Convert.ToString(secB);
        }

        void setDigitsColor(Color color)
        {
            minA.color = color;
            minB.color = color;
            secA.color = color;
            secB.color = color;
        }

        protected override void tick()
        {
            long now = (long) (Time.time * 1000);
            // The first tick only records the start, and the countdown begins on the next one.
            if (startTime < 0)
            {
                startTime = now;
            }
            else if (time > 0)
            {
                long n = (time - (now - startTime)) / 1000;
                if (lastKnowRoundTime >= 0)
                {
                    long delta = n - lastKnowRoundTime;
                    // Drift of two seconds or less is ignored. Larger drift shifts startTime by
                    // the difference: a local 50 against a server 45 gives a delta of 5, which
                    // moves startTime back 5000 ms, so the next tick shows 45. The stored value is
                    // then cleared so that it is applied only once.
                    if (delta > 2 || delta < -2)
                    {
                        startTime -= delta * 1000;
                    }
                    lastKnowRoundTime = -1;
                }
                // Clamps at zero and zeroes time, so the following tick falls through to stop().
                if (n < 0)
                {
                    time = 0;
                    n = 0;
                }
                updateSeconds((int)n);
            }
            else
            {
                stop();
            }
        }
        public void synchTime(int currentRoundTime)
        {
            lastKnowRoundTime = Math.Max(0, currentRoundTime);
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
