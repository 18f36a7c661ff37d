/*
 * Declares a view whose only member sets a displayed player count.
 */
using com.selmeren.util;
using UnityEngine;

namespace com.selmeren.client.list {
    public interface IPlayerTableView {

        void SetPlayersNumber(int playerNumber);
    }
}
