/*
 * Declares how finished-game entries are shown or removed by id, and how an Action tied to a
 * player name and item is added to or removed from an online checker.
 */
using System;
using com.selmeren.client.list.room;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd.support;
using UnityEngine;
using com.selmeren.client;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.data.room;

namespace games.renranex.client.hybrid.gamelist {
					interface IYAFinishedGamePresenter {
        void ShowFinishedGameAction(long id);
        void RemoveFinishedGameAction(int id);
        void AddActionToOnlineChecker(string playerName, object item, Action action);
        void RemoveActionFromOnlineChecker(string playerName, object item);
    }
}
