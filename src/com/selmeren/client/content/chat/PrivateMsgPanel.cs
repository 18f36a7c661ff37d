/*
 * Keeps the list of private-chat tabs and which one is open, and mirrors each change into
 * PrivateMsgPanelView. getChannel finds channels by player name, ignoring case, and creates
 * missing ones on demand. selected indexes into channels and is -1 when no tab is open; select,
 * close and clearPrivateChats keep the index and the list in step. A message for any channel other
 * than the open one is shown as a preview in the view.
 */
using System;
using System.Collections.Generic;

using com.selmeren.client.content.chat.view;
using com.selmeren.client.data;
using com.selmeren.util;
using com.selmeren.util.support;

using UnityEngine.Assertions;

namespace com.selmeren.client.content.chat
{
    public sealed class PrivateMsgPanel : Presenter<PrivateMsgPanelView>
    {
        /// <summary>
        /// Index into channels of the open tab, or -1 when no tab is open.
        /// </summary>
        public int selected = -1;

        public List<ChannelPrivate> channels
        {
            get; private set;
        }

        public PrivateMsgPanel(PrivateMsgPanelView view)
        {
            channels = new List<ChannelPrivate>();
            this.view = view;
            view.Init(this);
        }

        public void newMessage(ChannelPrivate channel, params object[] data)
        {
            // A preview appears unless this exact channel instance is the open tab.
            if ((selected < 0) || !ReferenceEquals(channels[selected], channel)) {
                var index = channels.IndexOf(channel);
                view.showPreview(channel.name, index, data);
            }
        }

        public void openPrivatChannel(string player)
        {
            // A private chat with oneself is refused, ignoring case; otherwise the channel is
            // found or created and then selected.
            if (!string.Equals(player, Env.GetMe().getName(), StringComparison.OrdinalIgnoreCase)) {
                getChannel(player, true, true);
            }
        }

        public void correctChannelName(string playerName)
        {
            foreach (var channel in channels) {
                if (string.Equals(channel.name, playerName, StringComparison.OrdinalIgnoreCase)) {
                    // Adopts playerName's letter case for the stored name and recomputes the IRC
                    // channel name from it.
                    channel.name = playerName;
                    channel.ircChannel = Chat.checkChannelName(playerName);
                }
            }
        }

        public ChannelPrivate getChannel(string name, bool create = true, bool select = false)
        {
            foreach (var channel in channels) {
                if (string.Equals(channel.name, name, StringComparison.OrdinalIgnoreCase)) {
                    if (select) {
                        // An existing channel is selected on request, and the same instance is
                        // returned either way.
                        this.select(channels.IndexOf(channel), true);
                    }
                    return channel;
                }
            }

            if (create) {
                var channel = new ChannelPrivate(name,
                    Env.GetClient().contentPane.chat.createTextArea(0), this);
                // A new channel is appended as the last tab and selected when requested.
                addChannel(channel, select);
                return channel;
            }

            return null;
        }

        public void clearPrivateChats()
        {
            view.clear();
            view.UpdateArrows();
            Env.GetChat().UpdateLayout();

            // The view is cleared before the list, so its update does not reference the removed
            // channels; selected is reset as no tab remains.
            channels.Clear();
            selected = -1;
        }

        private void addChannel(ChannelPrivate channel, bool select)
        {
            channels.Add(channel);
            // The button index is the new channel's position at the end of the list.
            view.setButton(channels.Count - 1, channel);
            if (select) {
                this.select(channels.IndexOf(channel), true);
            }
            view.UpdateArrows();
            Env.GetChat().UpdateLayout();
        }

        public void select(int index, bool selected)
        {
            // Deselecting passes -1 to the view and gives it an empty pane with no text.
            this.selected = selected ? index : -1;
            view.setSelected(this.selected);
            if (this.selected >= 0) {
                var name = channels[this.selected].name;
                // The third argument is true when the partner is a buddy or the name is the
                // player's own.
                view.setTextPane(name, channels[this.selected].text,
                    (Env.GetBuddy(name) != null) || name.Equals(Env.GetMe().getName()));
                Env.GetChat().requestFocus();
                Env.GetChat().HideStatusPanel();
            } else {
                view.setTextPane(string.Empty, null, true);
            }
        }

        public Channel getActive()
        {
            return (selected >= 0) ? channels[selected] : null;
        }

        public void close(int index)
        {
            // Closing the open tab deselects; closing an earlier one shifts selected down by one.
            if (selected == index) {
                selected = -1;
            } else if (selected > index) {
                selected--;
            }

            channels.RemoveAt(index);
            // The view receives the already adjusted selection, e.g. with selected 2, close(0)
            // passes 1, which is the same channel after RemoveAt.
            view.close(index, selected, false);
            view.UpdateArrows();
            Env.GetChat().UpdateLayout();
        }

        public bool isVisible()
        {
            return (selected >= 0);
        }

        public void hide()
        {
            // Only the view's selection is cleared here; unlike select, the text pane is left
            // unchanged.
            selected = -1;
            view.setSelected(selected);
        }

        public void SetChannelActive(ChannelPrivate channel, bool b)
        {
            channel.setActive(b);
        }
    }
}
