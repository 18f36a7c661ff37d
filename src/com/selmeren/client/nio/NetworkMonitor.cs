/*
 * Polls connection health every half second from a coroutine and drives a network-problems dialog
 * and the reconnect attempts. Run reads the sender's broken flag and PING_LAST_TIME from Env and
 * compares the ping age with the level-two threshold (default 20 s) and the level-one threshold
 * (default 40 s). A broken sender or a stale ping opens the dialog and, in the cases below, calls
 * startReconnecting. A fresh ping while the dialog is open counts as recovery, after which
 * stopReconnecting disposes the dialog. Suspend, Resume and stop control the loop from outside.
 */
using System;
using System.Collections;
using com.selmeren.client.content.dialogs;
using com.selmeren.client.data;
using com.selmeren.client.data.room;
using com.selmeren.client.data.tracking;
using com.selmeren.util;
using com.selmeren.util.support;
using UnityEngine;

namespace com.selmeren.client.nio {
    public class NetworkMonitor {
        /// <summary>
        /// Set by stop; Run checks it only at the top of each pass, so it takes effect only after
        /// any suspension ends.
        /// </summary>
        private bool threadStop;
        private bool suspend;
        /// <summary>
        /// Non-null while a network problem is being handled; Run uses it to tell whether a dialog
        /// still has to be created.
        /// </summary>
        private NetworkProblemsDialog dialog;
        private bool showDialogOnlyOnReconnect;
        /// <summary>
        /// True from startReconnecting until stopReconnecting, which keeps Run from starting a
        /// second reconnect while one is under way.
        /// </summary>
        private bool reconnecting;

        public NetworkMonitor() {
        }

        public NetworkProblemsDialog Dialog {
            get { return dialog; }
        }

        public IEnumerator Run() {
            while (!threadStop) {
                while (suspend) yield return null;

                // The reconnect system runs unless DISABLE_RECONNECT_SYSTEM exists and is true;
                // otherwise the else branch below only reports a broken sender.
                if (!Env.Exists(DefaultKeySet.DISABLE_RECONNECT_SYSTEM) ||
                    !Env.GetBoolean(DefaultKeySet.DISABLE_RECONNECT_SYSTEM, false)) {
                    if (Env.GetClient().listener != null && Env.GetClient().sender != null &&
                        Env.GetClient().sender.isBroken()) {
                        // Stops the resource loader only in the NONE player state, the same state
                        // in which startReconnecting reloads the game port instead of rejoining a
                        // room.
                        if (Env.GetClient().listener.getPlayerState() == Listener.PlayerState.NONE)
                            StopRecourceLoader();

                        if (dialog == null) {
                            dialog = new NetworkProblemsDialog(onLostFailedButtonAction);
                            if (!showDialogOnlyOnReconnect)
                                dialog.ShowDialog();
                            
                            Tracker.globalReconnectShown();
                            // Backdates PING_LAST_TIME by the level-two interval, so dt stays at
                            // least that large and the under-2345 ms recovery check cannot pass
                            // until a newer ping time is stored.
                            Env.GetDefaults().put(DefaultKeySet.PING_LAST_TIME,
                                JavaSystem.currentTimeMillis() - Env.GetInt(DefaultKeySet.CONNECTION_PROBLEM_LEVEL_TWO_SEC, 20) *
                                1000);

                            if (Env.GetMyGame() != null)
                                Tracker.gamePlayDisconnectFromGame(Env.GetMyGame().getDuration());
                            Tracker.globalReconnectStarted();
                            
                            startReconnecting(out reconnecting);
                        }
                        else if (!reconnecting) {
                            if (Env.GetMyGame() != null)
                                Tracker.gamePlayDisconnectFromGame(Env.GetMyGame().getDuration());
                            Tracker.globalReconnectStarted();
                            
                            startReconnecting(out reconnecting);
                        }
                    }
                    else if (Env.GetClient().listener != null) {
                        // Int64.MinValue is the default, so a negative value means no ping time is
                        // stored and these checks are skipped.
                        var lastPing = Env.GetLong(DefaultKeySet.PING_LAST_TIME, Int64.MinValue);
                        if (lastPing >= 0) {
                            var dt = JavaSystem.currentTimeMillis() - lastPing;
                            var max = Env.GetInt(DefaultKeySet.CONNECTION_PROBLEM_LEVEL_ONE_SEC, 40) * 1000;
                            // A level-one value of 0 or less turns off both checks. With the
                            // defaults, a last ping 20.5 s old opens the dialog without
                            // reconnecting; if it reaches 40.5 s with no newer ping, the first
                            // branch forces a reconnect.
                            if (max > 0 && !reconnecting) {
                                if (dialog != null && dt > max) {
                                    // forcibly reconnect
                                    if (Env.GetMyGame() != null)
                                        Tracker.gamePlayDisconnectFromGame(Env.GetMyGame().getDuration());

                                    Tracker.globalReconnectStarted();
                                    if (Env.GetClient().listener.getPlayerState() == Listener.PlayerState.NONE)
                                        StopRecourceLoader();
                                    startReconnecting(out reconnecting);
                                } else {
                                    max = Env.GetInt(DefaultKeySet.CONNECTION_PROBLEM_LEVEL_TWO_SEC, 20) * 1000;

                                    if (dialog == null && dt > max) {
                                        Logger.warn("network problems detected!");
                                        dialog = new NetworkProblemsDialog(onLostFailedButtonAction);
                                        if (!showDialogOnlyOnReconnect)
                                            dialog.ShowDialog();
                                        Tracker.globalReconnectShown();
                                    }
                                }
                            }

                            // A ping newer than 2345 ms while the dialog is open is treated as
                            // recovery, unless the player is leaving.
                            if (dt < 2345 && dialog != null &&
                                Env.GetClient().listener.getPlayerState() != Listener.PlayerState.LEAVING) {
                                if (showDialogOnlyOnReconnect)
                                    dialog.ShowDialog();

                                dialog.reconnected();
                                Logger.warn("[NetworkMonitor] reconnected!!!");

                                Env.Put(DefaultKeySet.RECONNECTING_AFTER_DISCONNECT, false);

                                //check one more time for 2 seconds, maybe it's ping-pong...
                                yield return new WaitForSeconds(2);
                                // Runs only after the two-second wait; stopReconnecting then
                                // disposes the dialog and clears reconnecting, so the next problem
                                // creates a new dialog.
                                Logger.warn("seems network problems has disappeared...");
                                stopReconnecting();
                                Tracker.globalReconnectHided();
                            }
                        }
                    }
                } else if (Env.GetClient().sender != null && Env.GetClient().sender.isBroken()) {
                    // Reconnect system is disabled, display error messages
                    if (!Env.Exists(DefaultKeySet.SOFT_REBOOT) || (!Env.GetBoolean(DefaultKeySet.SOFT_REBOOT, false) && (!Env.Exists(DefaultKeySet.SUPPRESS_DISCONNECT_ERROR) || !Env.GetBoolean(DefaultKeySet.SUPPRESS_DISCONNECT_ERROR, false)))) {
                        // Reached when SOFT_REBOOT is absent, or when it is false and
                        // SUPPRESS_DISCONNECT_ERROR is absent or false;
                        // DISCONNECTED_BY_SERVER_REQUEST picks which function name is passed.
                        if (Env.Exists(DefaultKeySet.DISCONNECTED_BY_SERVER_REQUEST) && Env.GetBoolean(DefaultKeySet.DISCONNECTED_BY_SERVER_REQUEST, false))
                            Env.InvokeLaterJSFunction("game_error_user_killed()");
                        else
                            Env.InvokeLaterJSFunction("game_error_user_disconnected()");
                    }

                    // Leaves the loop, so with the reconnect system disabled the coroutine ends at
                    // the first broken sender, whether or not an error was shown.
                    break;
                }

                yield return new WaitForSeconds((float) 0.5);
            }
        }


        private void StopRecourceLoader() {
            if (Env.GetClient().ResourceLoader != null &&
                Env.GetClient().ResourceLoader.gameObject.activeInHierarchy) {
                Env.GetClient().ResourceLoader.StopAllCoroutines();
                Env.GetClient().ResourceLoader.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Callers pass the reconnecting field as the out argument, so the assignment below sets
        /// that field. A player in any state other than NONE rejoins the current room. Otherwise, a
        /// new Room is built from GAME_PORT and GAME_SERVER if a content pane exists, or the game
        /// port is reloaded with DISCONNECT_DURING_LOADING set.
        /// </summary>
        private void startReconnecting(out bool reconnecting) {
            Env.Put(DefaultKeySet.RECONNECTING_AFTER_DISCONNECT, true);
            if (Env.GetClient().listener.getPlayerState() != Listener.PlayerState.NONE)
                Env.GetClient().listener.SwitchRoom(Env.GetRoomList().getCurrentRoom(), true, true);
            else if (Env.GetClient().contentPane != null) {
                var room = new Room(Env.GetInt(DefaultKeySet.GAME_PORT));
                room.address = Env.GetString(DefaultKeySet.GAME_SERVER);
                Env.GetClient().listener.SwitchRoom(room, false, true);
            } else {
                //only for case when user went back from external url...
                Env.Put(DefaultKeySet.DISCONNECT_DURING_LOADING, true);
                Env.GetClient().listener.doChangeRoom(null, Env.GetInt(DefaultKeySet.GAME_PORT), true);
            }

            reconnecting = true;
            if (dialog != null) dialog.connecting();
        }

        public virtual void stop() {
            threadStop = true;
        }

        /// <summary>
        /// With forceStopReconnecting, the dialog is disposed and reconnecting is cleared, so after
        /// Resume the monitor starts from no problem state.
        /// </summary>
        public void Suspend(bool forceStopReconnecting = false) {
            suspend = true;
            if (forceStopReconnecting)
                stopReconnecting();
        }

        public void Resume() {
            Logger.debug("[NetworkMonitor] resume");
            suspend = false;
        }

        public void setShowDialogOnlyOnReconnect(bool b) {
            showDialogOnlyOnReconnect = b;
        }

        /// <summary>
        /// Runs from the dialog's button. Without a content pane, it pauses monitoring and disposes
        /// the dialog. It then drops the connection when the player state is NONE, ignoring any
        /// exception, and reloads the game port; Run stays paused until Resume. With a content
        /// pane, it asks the dialog to reconnect instead.
        /// </summary>
        private void onLostFailedButtonAction() {
            if (Env.GetClient().contentPane == null) {
                Suspend(true);
                
                //try fix broken connection...may be it will help...
                if (Env.GetClient().listener.getPlayerState() == Listener.PlayerState.NONE) {
                    try {
                        Env.GetClient().sender.stopConnector();
                        Env.GetClient().sender.disconnect();
                    } catch (Exception) {
                    }
                }

                Env.GetClient().listener.doChangeRoom(null, Env.GetInt(DefaultKeySet.GAME_PORT), true);
            } else
                dialog.forceReconnect();
        }

        private void stopReconnecting() {
            // Does nothing when no dialog exists, so reconnecting keeps its value in that case.
            if (dialog == null) return;

            dialog.Dispose();
            dialog = null;

            reconnecting = false;
        }

        public virtual void OnDestroy() {
            stop();
        }
    }
}
