/*
 * Runs the in-game chat. showGameRoom builds a game channel named from the lobby channel and a
 * game id, joins it, makes it active and shows its text pane; hideGameRoom parts it again and
 * stops gesture playback. Typed text passes through UserTextInputPanel to processUserInput, which
 * forwards it to the IRC layer for the active channel. Incoming gestures are queued per player by
 * the nested GestureManager, which rate-limits them and replays them one at a time through a
 * repeating timer to the OnGesture subscribers. showGameRoom must run before gesture, because the
 * manager is created there.
 */
using System;
using System.Collections.Generic;

using com.selmeren.client.content.chat.textpane;
using com.selmeren.client.content.chat.view;
using com.selmeren.client.data;
using com.selmeren.util;
using com.selmeren.util.support;

using UnityEngine;

using Color = com.selmeren.util.support.Color;
using Logger = com.selmeren.util.Logger;

namespace com.selmeren.client.content.chat
{
    public sealed class HybridChat : AbstractChat
    {
        /// <summary>
        /// Set by showGameRoom and nulled by hideGameRoom; null outside a game room.
        /// </summary>
        private GestureManager gestureManager;
        private readonly HybridChatView view;
        private readonly UserTextInputPanel userInput;
        private Channel channelGame;
        /// <summary>
        /// Backing delegate of OnGesture. Timer ticks invoke it with a player and a gesture, or
        /// with an empty gesture once that player's queue runs dry.
        /// </summary>
        private Action<string, string> lr;

        public HybridChat()
        {
            view = CreateView();

            userInput = new UserTextInputPanel(view.getTextInput(), this);
        }

        protected override void initChatColor()
        {
            chatMyNameForeground = Color.green;
            chatMySentenceForeground = Color.white;
            chatNameForeground = Color.blue;
            chatSentenceForeground = Color.white;
        }

        public RectTransform GetView()
        {
            return view.RectTransform;
        }

        private HybridChatView CreateView()
        {
            return HybridChatView.Create(this);
        }

        public void showGameRoom(bool isPlayer, int gsid = -1)
        {
            // The name is built in order: lobby channel, ".game", an id, ".snoop" for a spectator,
            // then ".history" when history is enabled. With history off the id is the player's
            // game id; with it on, gsid when given, else the current game's gsid. Example: lobby
            // name L, game id 42, a spectator and history off give L + ".game42.snoop".
            channelGame = new ChannelGame(
                createTextArea(),
                getLobbyChannel()
                + ".game"
                + (!Env.GetBoolean(DefaultKeySet.ENABLE_GAME_CHAT_HISTORY, false) ? Env.GetMe().getGameId() : ((gsid != -1) ? gsid : Env.GetMyGame().getGsid()))
                + (!isPlayer ? ".snoop" : string.Empty)
                + (!Env.GetBoolean(DefaultKeySet.ENABLE_GAME_CHAT_HISTORY, false) ? string.Empty : ".history"),
                isPlayer);
            
            addChannel(channelGame);
            view.setTextPane(channelGame.text);

            // A new manager starts with empty per-player queues and timers.
            gestureManager = new GestureManager(this);
            
            showQuickChat(channelGame);
        }

        public void hideGameRoom()
        {
            // Stopping the timers before dropping the manager ends replay of any gestures still
            // queued.
            hideQuickChat();
            if (gestureManager != null) {
                gestureManager.KillTimers();
                
                gestureManager = null;
            }
            
            if (channelGame != null) {
                removeChannel(channelGame);
                channelGame = null;
            }
        }

        private void addChannel(Channel channel)
        {
            Env.GetChat().irc.joinChannel(channel.ircChannel);
            // Registering under both the IRC name and the type tag lets lookups by either reach
            // this channel; removeChannel removes both keys.
            channels[channel.ircChannel] = channel;
            channels[channel.type.type] = channel;
            active = channel;
            active.setActive(true);
        }

        private void removeChannel(Channel channel)
        {
            if (channel != null) {
                Env.GetChat().irc.partChannel(channel.ircChannel);
                channels.Remove(channel.ircChannel);
                channels.Remove(channel.type.type);
                // active is cleared whichever channel is removed, so processUserInput sends
                // nothing until another channel is added.
                active = null;
            }
        }

        private string getLobbyChannel()
        {
            // Example: channel setting "lobby" and port 7000 give checkChannelName("lobby.7000").
            return checkChannelName(Env.GetString(DefaultKeySet.CHAT_IRC_CHANNEL) + "." + Env.GetInt(DefaultKeySet.GAME_PORT));
        }

        private TextPane createTextArea()
        {
            // The pane width is the main canvas width, truncated to an int.
            return new TextPane((int)Env.GetMainCanvasRectTransform().sizeDelta.x, true);
        }

        public event Action<string, string> OnGesture
        {
            // Subscribing and unsubscribing are serialized by locking this instance.
            add
            {
                lock (this)
                {
                    lr += (value);
                }
            }
            remove
            {
                lock (this)
                {
                    lr -= (value);
                }
            }
        }

        public void gesture(string player, string gesture, bool isHistory = false)
        {
            // Fails while no game room is shown, because gestureManager is then null.
            gestureManager.Gesture(player, gesture, isHistory);
        }

        public void sendText()
        {
            userInput.enterPressed();
        }

        public override void Done()
        {
            userInput.Done();
        }

        public override void processUserInput(string message)
        {
            if (!Env.GetBoolean(DefaultKeySet.USER_CFG_STATS_FIRST_TIME_CHAT, true)) {
                Env.SetUserValue(DefaultKeySet.USER_CFG_STATS_FIRST_TIME_CHAT, true);
            }

            // Nothing is sent when no channel is active, e.g. after hideGameRoom cleared it.
            if (active != null) {
                Env.GetChat().irc.processUserInput(active.ircChannel, message, active.getLang());
            }
        }

        public override void historyBegin(string channel)
        {
            // History markers for a channel this chat does not know are ignored.
            var textChannel = getChannel(channel);
            if (textChannel != null) {
                textChannel.text.historyBegin();
            }
        }

        public override void historyEnd(string channel)
        {
            var textChannel = getChannel(channel);
            if (textChannel != null) {
                textChannel.text.historyEnd();
            }
        }

        public void SetInputEnabled(bool enabled)
        {
            view.SetInputEnabled(enabled);
        }

        public void Show()
        {
            GetView().SetVisible(true);
        }
        
        private class GestureManager
        {
            /// <summary>
            /// Sentinel meaning both "no earlier gesture to compare" and "rejected as too
            /// frequent". As the lowest float, it is below any real Time.time stamp.
            /// </summary>
            private const float GESTURE_TIME_OUT = -Single.MaxValue;

            private readonly HybridChat parent;

            /// <summary>
            /// Per-player FIFO of pending gestures. A player's entry is created on their first
            /// gesture and is not removed in this class.
            /// </summary>
            private readonly Dictionary<string, Queue<GestureInfo>> gesturesDictionary;

            /// <summary>
            /// One repeating timer per player, created together with that player's queue.
            /// </summary>
            private readonly Dictionary<string, Timer> timers;

            public GestureManager(HybridChat parent)
            {
                this.parent = parent;
                gesturesDictionary = new Dictionary<string, Queue<GestureInfo>>();
                timers = new Dictionary<string, Timer>();
            }

            public void Gesture(string player, string gesture, bool isHistory = false)
            {
                GestureImpl(player, gesture, isHistory);
            }

            public void KillTimers()
            {
                foreach (var timer in timers.Values) {
                    timer.stop();
                }

                // The loop walks a copy of the dictionary because it overwrites entries of the
                // original.
                var keys = new Dictionary<string, Timer>(timers);

                foreach (var key in keys.Keys) {
                    // Entries are set to null rather than removed, so each player key stays
                    // present.
                    timers[key] = null;
                }
            }

            private void GestureImpl(string player, string gesture, bool isHistory = false)
            {
                var noGestures = !gesturesDictionary.ContainsKey(player);

                if (noGestures) {
                    gesturesDictionary.Put(player, new Queue<GestureInfo>());
                    timers.Put(player, SetupTimer(player));
                }

                // Once GESTURE_MAX_QUEUE_COUNT gestures are pending for a player, further ones are
                // dropped and logged.
                if (gesturesDictionary[player].Count < Env.GetInt(DefaultKeySet.GESTURE_MAX_QUEUE_COUNT)) {
                    var addTime = GetAddTime(player);
                    
                    // GetAddTime returns the sentinel when the player is gesturing too fast; that
                    // gesture is dropped and logged.
                    if (addTime > GESTURE_TIME_OUT) {
                        gesturesDictionary[player].Enqueue(new GestureInfo(addTime, gesture));
                    } else {
                        Logger.info("GESTURE_TIME_OUT");
                    }
                } else {
                    Logger.info("GESTURE_MAX_QUEUE_COUNT");
                }

                // A running timer reaches the new entry on its own later ticks, so only a stopped
                // timer is restarted.
                if (timers[player].isRunning()) {
                    return;
                }

                timers[player].start();
                
                // If this gesture was dropped and the queue is empty, the timer starts with its
                // current delay, fires once with an empty gesture and stops again.
                if (1 == gesturesDictionary[player].Count) {
                    timers[player].setDelay(Env.GetInt(DefaultKeySet.GESTURE_TIME_TO_SHOW_INGAME_MSEC));
                }
            }

            private float GetAddTime(string player)
            {
                var oldTime = GESTURE_TIME_OUT;
                var timeLimit = Env.GetInt(DefaultKeySet.GESTURE_TIMEFRAME_COUNT_LIMIT);
                var count = gesturesDictionary[player].Count;

                // Finds the gesture timeLimit places back: with a limit of 3 and 3 queued that is
                // the head; with 5 queued, index 2.
                if (count == timeLimit) {
                    oldTime = gesturesDictionary[player].Peek().AddTime;
                } else if (count > timeLimit) {
                    var pending = gesturesDictionary[player].ToArray();
                    oldTime = pending[pending.Length - timeLimit].AddTime;
                }

                var newTime = Time.time;

                // With fewer than timeLimit gestures queued, oldTime stays the negative sentinel
                // and no rate check happens. Example: limit 1000 ms, compared gesture at 10.2 s,
                // now 10.9 s: the difference of 0.7 is below 1.0, so the gesture is rejected.
                if (oldTime > 0) {
                    // The setting is in milliseconds and Time.time is in seconds, hence the
                    // division by 1000.
                    var timeLimitTime = Env.GetInt(DefaultKeySet.GESTURE_TIMEFRAME_TIME_LIMIT_MSEC) / 1000f;
                    var timeDiff = (newTime - oldTime);

                    if (timeDiff < timeLimitTime) {
                        return GESTURE_TIME_OUT;
                    }
                }

                return newTime;
            }

            private Timer SetupTimer(string player)
            {
                var timer = new Timer(0);
                timer.setRepeats(true);
                // Each tick passes one dequeued gesture to the OnGesture subscribers. On an empty
                // queue it sends an empty gesture, stops the timer and resets its delay to 0, so
                // the next start uses 0 unless GestureImpl sets a delay.
                timer.ActionPerformed += delegate
                {
                    if (gesturesDictionary[player].Count > 0) {
                        if (parent.lr != null) {
                            parent.lr(player, gesturesDictionary[player].Dequeue().Gesture);
                        }
                    } else {
                        if (parent.lr != null) {
                            parent.lr(player, string.Empty);
                        }
                        timers[player].stop();
                        timers[player].setDelay(0);
                    }
                };

                return timer;
            }

            /// <summary>
            /// Immutable pair of a queued gesture and its Time.time stamp in seconds.
            /// </summary>
            private class GestureInfo
            {
                private readonly float addTime;

                private readonly string gesture;

                public GestureInfo(float addTime, string gesture)
                {
                    this.addTime = addTime;
                    this.gesture = gesture;
                }

                public float AddTime
                {
                    get
                    {
                        return addTime;
                    }
                }

                public string Gesture
                {
                    get
                    {
                        return gesture;
                    }
                }
            }
        }
    }
}
