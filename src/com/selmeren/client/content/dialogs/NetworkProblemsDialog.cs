/*
 * Drives the dialog shown while the connection is in trouble, using four states and a one-shot
 * countdown. Construction starts in problemDetected, which shows the countdown and starts a timer;
 * if nothing reports reconnected first, the timer calls failed. reconnected and failed stop the
 * timer and hide the countdown, and connecting only updates the view. forceReconnect restarts the
 * full countdown before switching to connecting. Each state change is forwarded to the view, which
 * is inline or phone-style depending on the client.
 */
using System;

using com.selmeren.client.content.dialogs.view;
using com.selmeren.client.data;
using com.selmeren.util;
using com.selmeren.util.support;
using UnityEngine;

using Random = UnityEngine.Random;

namespace com.selmeren.client.content.dialogs
{	
	public class NetworkProblemsDialog : SimplePresenter<INetworkProblemsDialogView>
	{
        public enum NetworkProblemsState
        {
            problemDetected,
            connecting,
            reconnected,
            failed
        }

        private NetworkProblemsState state;

        public readonly Action lostFailedButtonAction;

        private readonly Timer timer;
        
        public NetworkProblemsDialog(Action lostFailedButtonAction)
        {
            this.lostFailedButtonAction = lostFailedButtonAction;

            // The delay is in milliseconds, taken from a seconds setting clamped at zero. The
            // fallback 60 gives 60000, and a negative value such as -5 gives 0.
            timer = new Timer(
                Math.Max(0, Env.GetInt(DefaultKeySet.CONNECTION_PROBLEM_LEVEL_ZERO_SEC, 60)) * 1000,
                failed,
                true
            );
            
            timer.setRepeats(false);
            timer.KeepOnReconnect = true;

            SetState(NetworkProblemsState.problemDetected);
        }
        
        protected override INetworkProblemsDialogView CreateView()
        {
            INetworkProblemsDialogView dialog;
            // The inline view is used only when the content pane is visible and inline reconnect
            // is enabled; otherwise the phone view is shown.
            if(Env.GetClient().IsContentPaneVisible() && Env.GetBoolean(DefaultKeySet.ENABLE_INLINE_RECONNECT, false))
            {
                dialog = NetworkProblemsDialogViewInline.Create(this);
            }
            else
            {
                dialog = NetworkProblemsDialogViewPhone.Create(this);
            }
            
            return dialog;
        }
        
        private void SetState(NetworkProblemsState state)
        {
            this.state = state;
            
            switch(state)
            {
                case NetworkProblemsState.problemDetected:
                    // The countdown shows whole seconds; for example, a 60000 ms delay shows 60.
                    view.ShowTimer(timer.getDelay() / 1000);
                    timer.start();
                    break;

                // Both end states stop the timer, so failed cannot fire after reconnected.
                // connecting matches no case, leaves the timer running and only reaches the view
                // update.
                case NetworkProblemsState.reconnected:
                case NetworkProblemsState.failed:
                    view.HideTimer();
                    timer.stop();
                    break;
            }
            
            view.SetState(state);
        }

        public void failed()
        {
            SetState(NetworkProblemsState.failed);
        }

        public void reconnected()
        {
            SetState(NetworkProblemsState.reconnected);
        }

        public void connecting()
        {
            SetState(NetworkProblemsState.connecting);
        }

        /// <summary>
        /// Resetting the delay and re-entering problemDetected gives a fresh full countdown. The
        /// shown state then becomes connecting while that countdown runs.
        /// </summary>
        public void forceReconnect()
        {
            timer.stop();
            timer.setDelay(Math.Max(0, Env.GetInt(DefaultKeySet.CONNECTION_PROBLEM_LEVEL_ZERO_SEC, 60)) * 1000);
            SetState(NetworkProblemsState.problemDetected);
            connecting();
        }

        public void ShowDialog()
        {
            view.Show(state);
        }
		
        public void Dispose()
        {
            view.Dispose();
        }
    }
}
