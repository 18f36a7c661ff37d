/*
 * Declares the actions on a player entry: opening a profile, starting a chat, and toggling or
 * querying buddy and ignore status, each taking a BasicPlayer.
 */
using com.selmeren.util;
using UnityEngine;
using com.selmeren.client.data.player;

namespace com.selmeren.client.list {
					public interface IPlayerTable {
        void ShowPlayerProfile(BasicPlayer player);
        void ToggleBuddy(BasicPlayer p);
        bool IsCurrentBuddyNull(BasicPlayer p);
        void ToggleIgnore(BasicPlayer p);
        bool IsIgnoring(BasicPlayer p);
        void StartChat(BasicPlayer player);
    }
}
