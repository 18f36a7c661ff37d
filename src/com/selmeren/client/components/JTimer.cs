/*
 * Runs a millisecond countdown on a base timer that calls tick about every 0.1 s. On the first
 * tick after start, tick anchors startTime to the wall clock, and later ticks compute the
 * remaining time as time - (now - startTime). A server value stored by setCurrentTime overrides
 * the clock once and re-anchors it. Changes reach the display only through the virtual
 * updateMillis and updateSeconds hooks. startTimer shows the call order: stop, set the total, set
 * the current value, then start.
 */
using com.selmeren.util;
using com.selmeren.util.support;
using UnityEngine;

namespace com.selmeren.client.components
{
    public class JTimer : UTimer
    {
        protected long yw; // время, показанное в прошлый раз
        /// <summary>
        /// Wall-clock anchor in ms. After start() it holds -1, meaning started but not yet
        /// anchored, and the next tick sets it.
        /// </summary>
        protected long startTime = 0;

        /// <summary>
        /// Total countdown length in ms, never below 0 after setTotalTimeMillis.
        /// </summary>
        protected long time;

        // значения, синхронизированные с сервера
        protected long syncTime = -1;

        private void Awake()
        {
            SetDelay(.1f);
            ActionPerformedWeak += tick;
        }

        /// <summary>
        /// The base timer calls this repeatedly. It anchors the clock on the first call, then
        /// pushes the clamped remaining time to updateTime, and stops the timer at zero or when the
        /// total is 0.
        /// </summary>
        protected virtual void tick()
        {
            long cur = JavaSystem.currentTimeMillis();

            // Anchoring tick, with nothing drawn. Example: time 30000 and syncTime 12000 give
            // startTime = now - 18000, so later ticks compute 30000 - 18000 = 12000 remaining.
            if (startTime < 0)
            {
                // если ещё не запущен, то можно синхронизировать со временем сервера
                if (syncTime < 0)
                {
                    startTime = cur;
                }
                else
                {
                    //но контролируем синхронизацию:
                    //если серверное значение оказалось больше установленного нами, то увеличим интервал
                    //если оно оказалось меньше, то сдвигаем старт вправо
                    startTime = cur + syncTime - time;
                    syncTime = -1;
                }
            }
            else if (time > 0)
            {
                long t;
                if (syncTime < 0)
                {
                    t = time - (cur - startTime);
                }
                else
                {
                    //выполняем тоже самое, что и выше
                    startTime = cur + syncTime - time;
                    // A pending server value is shown as it is on this tick. The clock is
                    // re-anchored to it and the value is consumed.
                    t = syncTime;
                    syncTime = -1;
                }

                // Past zero the timer stops and shows 0 rather than a negative value.
                if (t < 0)
                {
                    stop();
                    t = 0;
                }

                updateTime(t);
            }
            else
                stop();
        }

        public void startTimer(long totalTimeMillis, long currentTimeMillis)
        {
            stop();
            setTotalTimeMillis(totalTimeMillis);
            setCurrentTime(currentTimeMillis);
            start();
        }

        public void start()
        {
            StartTimer();
            startTime = -1;
        }

        public void stop()
        {
            StopTimer();
            gameObject.SetVisible(true);
        }

        /// <summary>
        /// Continues from the last shown value. With time 60000 and yw 25000, startTime = now -
        /// 35000, so the next tick computes 25000.
        /// </summary>
        public void resume()
        {
            StartTimer();
            long cur = JavaSystem.currentTimeMillis();
            startTime = cur - time + yw;
        }

        public void setTotalTime(long timeSeconds)
        {
            setTotalTimeMillis(timeSeconds * 1000);
        }

        public void setTotalTimeMillis(long timeMillis)
        {
            time = System.Math.Max(0, timeMillis);
            startTime = -1;
            // Setting yw to -1 makes updateTime below redraw. Afterwards yw equals timeMillis,
            // which is unclamped even though time is clamped.
            yw = -1;
            stop();

            updateMillis(timeMillis, true);
            updateSeconds((int) (timeMillis / 1000), true);
            updateTime(timeMillis, true);
        }

        public void setCurrentTime(long currentTimeMillis)
        {
            // Kept until the next tick or the anchoring tick consumes it. getCurrentTime reports
            // it without clearing it.
            syncTime = currentTimeMillis;
            updateMillis(currentTimeMillis, true);
            updateSeconds((int) (currentTimeMillis / 1000), true);
            updateTime(currentTimeMillis, true);
        }

        /// <summary>
        /// Redraws only on change, and seconds only when the whole-second part changes. Going from
        /// 12950 to 12850 calls only updateMillis, while going to 11950 also calls
        /// updateSeconds(11).
        /// </summary>
        protected virtual void updateTime(long current, bool init = false)
        {
            if (yw != current)
            {
                updateMillis(current, init);
                if (yw / 1000 != current / 1000)
                {
                    updateSeconds((int) (current / 1000), init);
                }

                yw = current;
            }
        }

        public bool Started
        {
            get { return base.Started; }
        }

        /// <summary>
        /// Returns the total while not anchored. Otherwise it returns the clock-derived remaining
        /// time, which is not clamped at 0, or the pending server value.
        /// </summary>
        public virtual long getCurrentTime()
        {
            if (startTime < 0)
            {
                return time;
            }
            else
            {
                long t;
                long cur = JavaSystem.currentTimeMillis();
                if (syncTime < 0)
                {
                    t = time - (cur - startTime);
                }
                else
                {
                    t = syncTime;
                }

                return t;
            }
        }

        /// <summary>
        /// Display hooks, empty here, for subclasses to override.
        /// </summary>
        protected virtual void updateSeconds(int time, bool init = false)
        {
        }

        protected virtual void updateMillis(long time, bool init = false)
        {
        }
    }
}
