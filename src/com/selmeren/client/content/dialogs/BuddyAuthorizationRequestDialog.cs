/*
 * Works out how many buddies the local player may have and which higher tier would raise that cap,
 * and hosts the dialog for buddy authorization requests. The limit methods read the player's flags
 * from Env.GetMe() and look up each tier's cap through Env.GetInt, passing a built-in default with
 * every key. getNextLimit and getNextLimitName branch the same way, so the number and its label
 * stay paired. Hiding the dialog unregisters it from the buddies list before it is hidden and
 * disposed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.client.data;
using com.selmeren.client.data.list;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio.cmd;

namespace com.selmeren.client.content.dialogs {
    public class BuddyAuthorizationRequestDialog : InternalDialog3D, ListListener {

        /// <summary>
        /// The parameterless form takes the received requests from the buddies list and passes them
        /// on with the received flag set to true.
        /// </summary>
        public BuddyAuthorizationRequestDialog() : this(Env.GetBuddiesList().getReceivedRequests()) {}

        public BuddyAuthorizationRequestDialog(System.Collections.Generic.LinkedList<data.player.BasicPlayer> buddies) : this(buddies, true) {}

        public BuddyAuthorizationRequestDialog(System.Collections.Generic.LinkedList<data.player.BasicPlayer> buddies, bool _showReceived) {
        }

        public void showReceived(bool flag) {}

        public virtual void showPanel() {
            Env.ShowDialog( this );
        }

        public virtual void hidePanel() {
            // Unregistering first stops the buddies list from calling listChanged on a dialog that
            // Dispose is about to release.
            Env.GetBuddiesList().removeListener( this );
            Env.HideDialog( this );
            Dispose();
        }

        /// <summary>
        /// Each check that matches overwrites the previous value, so the last matching tier wins.
        /// For example, a non-guest VIP starts at the guest default (5), moves to the non-VIP
        /// default (50), then to the VIP default (250). If the same player is also an admin, the
        /// result becomes the admin default (500).
        /// </summary>
        public static int getLimit() {
            int limit = Env.GetInt( DefaultKeySet.BUDDIES_LIMIT_GUESTS, 5 );
            if( !Env.GetMe().isGuest() ) {
                limit = Env.GetInt( DefaultKeySet.BUDDIES_LIMIT_NONVIP, 50 );
            }
            if( Env.GetMe().isAspirant() ) {
                limit = Env.GetInt( DefaultKeySet.BUDDIES_LIMIT_ASPIRANT, 100 );
            }
            if( Env.GetMe().isVip() ) {
                limit = Env.GetInt( DefaultKeySet.BUDDIES_LIMIT_VIP, 250 );
            }
            if( Env.GetMe().isSVip() ) {
                limit = Env.GetInt( DefaultKeySet.BUDDIES_LIMIT_SUPERVIP, 500 );
            }
            if( Env.GetMe().isAdmin() ) {
                limit = Env.GetInt( DefaultKeySet.BUDDIES_LIMIT_ADMIN, 500 );
            }
            return limit;
        }
			
        /// <summary>
        /// Returns the cap of the next tier up: VIPs get the super-VIP cap, guests get the non-VIP
        /// cap, and everyone else gets the VIP cap.
        /// </summary>
        public static int getNextLimit() {
            if( Env.GetMe().isVip() ) {
                return Env.GetInt( DefaultKeySet.BUDDIES_LIMIT_SUPERVIP, 500 );
            } else {
                if( Env.GetMe().isGuest() ) {
                    return Env.GetInt( DefaultKeySet.BUDDIES_LIMIT_NONVIP, 50 );
                } else {
                    return Env.GetInt( DefaultKeySet.BUDDIES_LIMIT_VIP, 250 );
                }
            }
        }
			
        /// <summary>
        /// Returns the label for the tier whose cap getNextLimit reports, using the same two checks
        /// in the same order.
        /// </summary>
        public static string getNextLimitName() {
            if( Env.GetMe().isVip() ) {
                return Env.GetString( DefaultKeySet.LB_BUDDY_REQUESTS_BECOME_SVIP );
            } else {
                if( Env.GetMe().isGuest() ) {
                    return Env.GetString( DefaultKeySet.LB_BUDDY_REQUESTS_BECOME_PLAYER );
                } else {
                    return Env.GetString( DefaultKeySet.LB_BUDDY_REQUESTS_BECOME_VIP );
                }
            }
        }
			
        public virtual void listChanged(data.list.ItemsList list) {}
    }
}
