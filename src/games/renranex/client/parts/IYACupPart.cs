/*
 * Declares the cup part: init links it to an IYAGamePanel. After that, the part follows the
 * current player, moves in and out, throws, runs the roll action and reports whether it is shown.
 */
using com.selmeren.client.gui.ugui;
using UnityEngine;
using games.renranex.common.cmd;
using com.selmeren.client.content.notify;
using com.selmeren.client.gui;
using com.selmeren.client.list;
using com.selmeren.client.list.room;
using games.renranex.client.parts;
using com.selmeren.client.nio.cmd.support;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.nio.elritec;
using com.selmeren.client.content.notify.view;
using DG.Tweening;
using games.renranex.client.engine;
using games.renranex.client.hybrid;

namespace games.renranex.client.parts {
    public interface IYACupPart {
        void init(IYAGamePanel gamePanel);
        void setCurrentPlayer(YAPlayer player);
        void show();
        void moveIn();
        void moveOut();
        void throwCup();
        bool isShown();
        void rollAction();
    }
}
