/*
 * Counts down to the next gift from one deadline shared by every timer, and switches the view
 * between a countdown and a collect button. setTime stores that deadline as absolute epoch seconds
 * and raises an event, so each subscribed timer redraws at once instead of waiting for its
 * repeating Timer (interval 250) to call updateTime. GiftTimer builds the phone view from a scene
 * object and must be disposed to stop the Timer and drop the event subscription.
 */
using System;
using com.selmeren.client.content.dialogs.guest;
using com.selmeren.client.content.header.view;
using com.selmeren.client.data;
using com.selmeren.nio;
using com.selmeren.util;
using com.selmeren.util.support;

using UnityEngine;

namespace com.selmeren.client.content.header {

    public abstract class AbstractGiftTimer : Presenter<IAbstractGiftTimerView> {
        private readonly Timer timer;

        #region set time
        /// <summary>
        /// Deadline in epoch seconds shared by all instances; -1 means no gift is scheduled and
        /// makes updateTime show dashes.
        /// </summary>
        private static long time = -1;
        private static readonly SmartWeakEvent<Action> _timeSet = new SmartWeakEvent<Action>();
        private static event Action TimeSetWeak { add { _timeSet.Add(value); } remove { _timeSet.Remove(value); } }
        public static void setTime(int seconds) {
          // Zero or negative seconds clears the deadline; for example, seconds 90 at epoch second
          // 1000 stores 1090.
          time = seconds <= 0 ? -1 : JavaSystem.currentTimeMillis() / 1000 + seconds;
          if (_timeSet.HasAliveListeners())
            _timeSet.Raise(null);
        }
        #endregion set time

        private int hours = -1;
        private int min = -1;
        protected Action onClaim;

        protected AbstractGiftTimer() {
            timer = new Timer(250, updateTime, true) { KeepOnReconnect = true };
            timer.start();
            TimeSetWeak += updateTime;
        }

        #region cmds
        protected void updateTime() {
          if (time == -1) {
            view.setTime("--", "--");

          }
          else {
            int delta = (int)(time - JavaSystem.currentTimeMillis() / 1000);
            if (delta >= 0) {
              view.showTimer();
              int h = delta / 3600;
              // Minutes round up: a delta of 125 gives 0 h and 3 min, and a delta of 3599 gives 60
              // min, which the next step turns into 01:00.
              int m = delta / 60 % 60 + 1;

              if (m >= 60) {
                h++;
                m = 0;
              }

              if (hours != h || min != m) {
                view.setTime(Utilities.append(h, 2, '0'), Utilities.append(m, 2, '0'));
                hours = h;
                min = m;
              }
            }
            else {
                // Resetting both caches to 0 forces a redraw once a new deadline arrives, because
                // the countdown branch never produces 0 minutes.
                hours = 0;
                min = 0;
                view.setTime("00", "00");
                view.showCollectButton();
            }
          }
        }

        internal void collect() {
          // Checks the shared deadline against the current second again before it sends message
          // 397 and runs the optional claim callback.
          if (time - JavaSystem.currentTimeMillis() / 1000 < 0) { // double check that time is elapsed
            Env.GetClient().addMsg(new Msg(397));
            if (onClaim != null) {
                onClaim();
            }
           }
        }
        #endregion cmds

        public void dispose() {
            timer.stop();
            TimeSetWeak -= updateTime;
        }
    }

    /// <summary>
    /// Main Gift Timer
    /// </summary>
    public sealed class GiftTimer : AbstractGiftTimer {
        public GiftTimer(GameObject peer, Action onClaim = null) {
            view = GiftTimerViewPhone.Create(peer, this);
            // Drawn once here so that the text is correct before the first timer tick.
            updateTime();
            this.onClaim = onClaim;
        }

        #region Public interface
        public void setVisible(bool b) { GetView<IGiftTimerView>().setVisible(b); }
        #endregion Public interface

        public void Dispose() { dispose(); }

        #region Guest

        public void UpdateViewMode() {
          var me = Env.GetMe();
          GetView<IGiftTimerView>().UpdateViewMode(me.isGuest());
        }

        public void RegisterGuest() { Env.GetClient().listener.guestEngine.showPersonalizeDialogIfNeeded(PersonalizeInfoDialog.CloseAction.None); }
        #endregion
    }
}
