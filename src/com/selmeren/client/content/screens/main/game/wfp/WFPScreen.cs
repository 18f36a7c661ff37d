/*
 * Drives the waiting screen shown before a game starts. It owns a container with two views, only
 * one of which setMode shows at a time, and a list of slots sized to the game's maximum player
 * count. setGame moves the item listener from the old game to the new one and rebuilds the slots.
 * After that, each change notification for the game reruns Update, which refills the slots,
 * decides whether the creator's start button is shown and enabled, and sends any queued
 * invitations.
 */
using System.Collections.Generic;
using com.selmeren.client.data;
using com.selmeren.client.data.game;
using com.selmeren.client.data.list;
using com.selmeren.client.data.player;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.content.screens.main.game.wfp.view;
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;
using com.selmeren.util.support;
using UnityEngine;

namespace com.selmeren.client.content.screens.main.game.wfp
{
    public class WFPScreen : ItemListener
    {
        protected GameObject container;
        protected WFPScreenView view;
        /// <summary>
        /// Created through the overridable CreateLfpScreen, so a subclass can supply a different
        /// view.
        /// </summary>
        protected ILFPview viewLFP;

        protected BasicGame current;
        protected List<WFPScreenSlot> slots;
        protected bool enableConfirmationTimer;
        /// <summary>
        /// Set while the confirmation timer waits on a newly joined player; unlockStartGame clears
        /// it.
        /// </summary>
        protected bool waitPlayer;
        /// <summary>
        /// Id of the last player seen with isNew set; it is kept across Update calls.
        /// </summary>
        protected int lastPlayerId;

        public WFPScreen()
        {
            container = new GameObject("WFPScreen");
            container.AddComponent<RectTransformPanel>();
            
            view = WFPScreenView.Create(this);
            viewLFP = CreateLfpScreen();

            view.transform.SetParent(container.transform, false);
            viewLFP.SetParent(container.transform, false);

            view.Hide();
            viewLFP.SetVisible(false);

            slots = new List<WFPScreenSlot>();
            // Read once at construction, so later changes to this setting do not affect an
            // existing screen.
            enableConfirmationTimer = Env.GetBoolean(DefaultKeySet.ENABLE_CONFIRMATION_TIMER, false);
        }

        protected virtual ILFPview CreateLfpScreen()
        {
            return LFPScreenView.Create(this);
        }

        public BasicGame GetGame()
        {
            return current;
        }

        public void setGame(BasicGame game)
        {
            // The reference comparison means that setting the same game again does nothing, not
            // even an Update.
            if (!ReferenceEquals(current, game))
            {
                if (current != null)
                {
                    current.removeListener(this);
                }

                current = game;

                if (current != null)
                {
                    current.addListener(this);
                }

                CreateSlots();
                Update();
            }
        }

        /// <summary>
        /// Grows or shrinks the slot list at its end so existing slots keep their indices, with the
        /// views added or removed alongside. For example, four slots and a maximum of 2 removes
        /// slots 3 and 2; a maximum of 6 adds two new slots.
        /// </summary>
        private void CreateSlots()
        {
            if (current != null)
            {
                var count = current.getMaxPlayers();
                setMaxPlayersCount(count);

                if (slots.Count != count)
                {
                    // удаляем
                    while (slots.Count > count)
                    {
                        view.RemoveSlot(slots[slots.Count - 1].GetView());
                        slots.RemoveAt(slots.Count - 1);
                    }

                    while (slots.Count < count)
                    {
                        var slot = new WFPScreenSlot();
                        slots.Add(slot);
                        view.AddSlot(slot.GetView());
                    }
                }
            }
        }

        /// <summary>
        /// Only notifications about the current game trigger a refresh.
        /// </summary>
        public void itemChanged(Item item)
        {
            if (ReferenceEquals(current, item))
            {
                Update();
            }
        }

        protected virtual void Update()
        {
            if (current != null)
            {
                var count = current.getMaxPlayers();
                if (slots.Count != count)
                {
                    CreateSlots();
                }

                // Counts down as empty slots are met until the minimum is covered. For example, a
                // minimum of 4 with 2 players starts at 2.
                var needs_count = current.getMinPlayers() - current.getPlayersCount();
                BasicPlayer lastPlayer = null;
                var otherPlayer = true;

                for (var i = 0; i < count; i++)
                {
                    var player = current.getPlayer(i);
                    var needs = (player == null) && (needs_count > 0);

                    if (needs)
                    {
                        --needs_count;
                    }

                    //animate
                    if (player != null)
                    {
                        // isNew is cleared here, so a player counts as new in only one Update; if
                        // several are new, the last one in slot order wins.
                        if (player.isNew)
                        {
                            player.isNew = false;
                            lastPlayer = player;
                            lastPlayerId = player.getId();
                        }

                        // otherPlayer stays true only when no occupied slot holds the remembered
                        // player.
                        if (lastPlayerId == player.getId())
                        {
                            otherPlayer = false;
                        }
                    }

                    //update lfp screen
                    updateLFPScreenHolder(i, player);

                    slots[i].Init(player, current.isTeamGame(), i);
                }

                view.ShowTeamPanel(current.isTeamGame());

                // Only the creator sees the start button, and only while this is the local
                // player's own game; names are compared lower-cased.
                if (current.getCreator().ToLower().Equals(Env.GetMe().getName().ToLower()) && Env.GetMyGame() == current)
                {
                    view.SetStartButtonVisible(true);
                    if (lastPlayer != null)
                    {
                        // The creator's own arrival never starts the confirmation wait.
                        if (lastPlayer.getName().ToLower().Equals(Env.GetMe().getName().ToLower()))
                        {
                            lastPlayer = null;
                        }
                    }

                    // The branch order matters. A new other player, with enough players present,
                    // starts the wait and disables the button. Otherwise, with the timer on and no
                    // wait running, the button follows ableToStart. During a wait, the button
                    // unlocks once the remembered player no longer holds any slot. With the timer
                    // off, the button is simply enabled.
                    if (enableConfirmationTimer && lastPlayer != null && current.getPlayersCount() >= current.getMinPlayers())
                    {
                        view.SetStartButtonEnabled(false);
                        view.showWaitTimer(lastPlayer.getName());
                        lastPlayer = null;
                        waitPlayer = true;
                    }
                    else if(enableConfirmationTimer && !waitPlayer)
                    {
                        setStartButtonEnabled();
                    }
                    else if (enableConfirmationTimer && otherPlayer != false)
                    {
                        unlockStartGame();
                    }
                    else if(!enableConfirmationTimer)
                    {
                        view.SetStartButtonEnabled(true);
                    }
                }
                else
                {
                    view.SetStartButtonVisible(false);
                }

                // For games visible to all, the challenge popup opens once per flag, because the
                // flag is cleared after showing it.
                if (current.isVisibleToAll() && Env.GetClient().listener.initChallengeDialog)
                {
                    Env.ShowChallengePopup();
                    Env.GetClient().listener.initChallengeDialog = false;
                }

                // Queued invitation messages are sent only by the creator of a game visible to
                // all. The queue is then dropped, so they go out once.
                if (current.getCreator().ToLower().Equals(Env.GetMe().getName().ToLower()) && current.isVisibleToAll()
                    && Env.GetClient().listener.invitedPlayers != null && Env.GetClient().listener.invitedPlayers != null)
                {
                    foreach (Msg m in Env.GetClient().listener.invitedPlayers)
                    {
                        Env.GetClient().addMsg(m);
                    }

                    Env.GetClient().listener.invitedPlayers = null;
                }
            }
        }

        protected virtual void updateLFPScreenHolder(int i, BasicPlayer player)
        {
        }

        protected virtual void setMaxPlayersCount(int maxPlayers)
        {
        }

        public RectTransformPanel getView()
        {
            return container.GetComponent<RectTransformPanel>();
        }

        /// <summary>
        /// Nothing is sent while reconnecting. With the main view visible the player leaves the
        /// game; otherwise a different message is sent and the home screen is shown.
        /// </summary>
        public void Back()
        {
            if (Env.IsReconnecting())
            {
                return;
            }

            if (view.IsVisible)
            {
                Env.GetClient().addMsg(Protocol.MC_LEAVE_GAME);
                LobbyEventGame();
            }
            else
            {
                Env.GetClient().addMsg(new Msg(720));
                Env.GetClient().contentPane.showScreen(ContentPane.ScreenType.HOME);
                GameQueueEvent();
            }
        }

        public void StartGame()
        {
            Env.GetClient().addMsg(new Msg.Bool(310, false));
        }

        public void Challenge()
        {
            Env.ShowChallengePopup();
        }

        public void setMode(bool wfp)
        {
            if (wfp)
            {
                view.Show();
                viewLFP.SetVisible(false);
            }
            else
            {
                viewLFP.SetVisible(true);
                view.Hide();
            }
        }

        public void unlockStartGame()
        {
            waitPlayer = false;
            view.hideWaitTimer();
            setStartButtonEnabled();
        }

        private void setStartButtonEnabled()
        {
            if (current != null)
            {
                view.SetStartButtonEnabled(current.ableToStart());
            }
            else
            {
                view.SetStartButtonEnabled(false);
            }
        }

        /// <summary>
        /// The event kind depends on whether the local player created the game.
        /// </summary>
        private void LobbyEventGame()
        {
            TrackerAWS.LobbyEventGame(
                current.getCreator() == Env.GetMe().Name ? Evt.TABLE_CREATE_LEAVE : Evt.SFO_CANCELLED,
                current.getJoinPrice(), current.getTypeForTracker());
        }

        private void GameQueueEvent()
        {
            TrackerAWS.GameQueueEvent(Evt.SFO_CANCELLED, current.getJoinPrice(), current.getTypeForTracker());
        }
    }
}
