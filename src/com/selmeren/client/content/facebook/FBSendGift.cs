/*
 * Shows a friend picker and sends Facebook app requests to the chosen friends, as gifts, ask-for
 * requests or invitations. show() sets the title and active dialog for the current mode and starts
 * a Graph API friend query. Each result page comes back through invitableFriends or appFriends,
 * which append to friends, update the request history, keep a cursor for LoadNextPage and rebuild
 * the view in createAndShowView. send() splits the visible recipients into batches and sends them
 * one after another, with each batch's callback recording the sends and starting the next batch.
 * The mode field drives every step and goes back to defMode on hide, on restoreDefMode or when an
 * empty list is not shown.
 */
using Facebook.MiniJSON;
using Facebook.Unity;
using Plugins.Facebook;
using System;
using System.Collections;
using System.Collections.Generic;
using com.selmeren.client.content.dialogs;
using com.selmeren.client.content.facebook.data;
using com.selmeren.client.content.facebook.view;
using com.selmeren.client.data;
using com.selmeren.client.data.tracking;
using com.selmeren.client.nio.cmd;
using com.selmeren.util;
using com.selmeren.util.support;
using UnityEngine;
using Logger = com.selmeren.util.Logger;

namespace com.selmeren.client.content.facebook
{

    public class FBSendGift : FacebookRequestsManagerPresenter<IFBSendGiftView>
    {

        /// <summary>
        /// Gift type written into the request data string and into CFBGiftRequest by send().
        /// </summary>
        public const int TYPE_GIFT = 0;
        public const int TYPE_GIFT_IN_RETURN = 1;

        /// <summary>
        /// Every friend loaded since the last show(), hidden ones included. show() replaces it,
        /// each result page appends to it, and getFriends filters it by isVisible.
        /// </summary>
        private List<FBFriend> friends;

        /// <summary>
        /// Chooses the title, the Graph endpoint, the message text and the AppRequest action.
        /// defMode is fixed in the constructor and is what every reset restores.
        /// </summary>
        private Mode mode;
        private readonly Mode defMode;

        /// <summary>
        /// Set by show() to block a second load, and cleared by hide, by an empty result that is
        /// not shown, or before switching to invite mode.
        /// </summary>
        private bool showing;
        private bool dontShowIfEmpty;
        private bool forceShow;

        /// <summary>
        /// Kept in a field so the per-batch callback can call itself again for the next batch.
        /// </summary>
        private FacebookDelegate<IAppRequestResult> _callback;

        /// <summary>
        /// Paging cursor: the last page's raw result and the handler that should receive the next
        /// page. Both are null when the last page had no data, which makes LoadNextPage stop.
        /// </summary>
        private FacebookConnector.CustomFacebookResult activeResult;
        private FacebookConnector.CustomFacebookDelegate activeDelegate;

        /// <summary>
        /// The base constructor has already built the view through CreateView when this body runs.
        /// FacebookRequestsManager leaves askFriendMode false, so its default mode is SEND_GIFTS.
        /// </summary>
        public FBSendGift(FacebookRequestsManager manager, bool askFriendMode = false) : base(manager)
        {
            friends = new List<FBFriend>();

            mode = defMode = askFriendMode ? new Mode("ASK_FRIENDS", 0) : new Mode("SEND_GIFTS", 0);
        }

        public void show(bool dontShowIfEmpty = false)
        {
            // Returns without doing anything while a load or a shown list is active.
            if (isShowing())
            {
                return;
            }

            // SEND_GIFTS marks the SendGifts dialog and the other two modes mark Other, which
            // feeds the manager's button state. Any other mode name sets no title and starts no
            // query.
            switch (mode.Name)
            {
                case "ASK_FRIENDS":
                    view.SetTitle(Env.GetString(DefaultKeySet.LB_FB_ASK_FRIENDS_DIALOG_TITLE));
                    manager.SetActiveDialog(FacebookRequestsManager.dialogs.Other);
                    break;
                case "INVITE_FRIENDS":
                    view.SetTitle(Env.GetString(DefaultKeySet.LB_FB_INVITE_FRIENDS_DIALOG_TITLE));
                    manager.SetActiveDialog(FacebookRequestsManager.dialogs.Other);
                    break;
                case "SEND_GIFTS":
                    view.SetTitle(Env.GetString(DefaultKeySet.LB_FB_SEND_GIFT_DIALOG_TITLE));
                    manager.SetActiveDialog(FacebookRequestsManager.dialogs.SendGifts);
                    break;
            }

            // A fresh open shows the waiting dialog unless an empty result is to be hidden
            // silently. If the container is already visible, only the subview is locked.
            // manager.Show() later hides the waiting dialog.
            if (!manager.isShowingDialogs() && !dontShowIfEmpty)
            {
                WaitingDialog.Show();
            }
            else if (manager.isShowingDialogs())
            {
                view.Lock();
            }

            showing = true;
            this.dontShowIfEmpty = dontShowIfEmpty;

            Logger.debug("[Facebook] userid = " + AccessToken.CurrentAccessToken.UserId);

            if (mode.Name == "INVITE_FRIENDS")
            {
                // A new list each time, so results from an earlier opening are not carried over;
                // later pages append to it.
                friends = new List<FBFriend>();

                var param = new Dictionary<string, string>();
                param.Add("limit", "50"); // number of results to return on each page

                FB.API("me/invitable_friends", HttpMethod.GET, invitableFriends, param);
            }
            else if (mode.Name == "SEND_GIFTS" || mode.Name == "ASK_FRIENDS")
            {
                friends = new List<FBFriend>();

                var param = new Dictionary<string, string>();
                param.Add("limit", "50"); // number of results to return on each page
                param.Add("fields", "id,name,picture"); // fields to include in results

                FB.API("me/friends", HttpMethod.GET, appFriends, param);
            }

        }

        /// <summary>
        /// Handles each page of invitable friends, both the first page and pages fetched through
        /// LoadNextPage.
        /// </summary>
        private void invitableFriends(IResult result)
        {
            // Both fields are null when no earlier page left a cursor, so the list is treated as
            // new and scrolled back to the top.
            if (activeResult == null && activeDelegate == null)
            {
                view.ResetScrollPos();
            }

            // Cleared first so that a page with no data ends paging.
            activeResult = null;
            activeDelegate = null;

            Logger.debug("[Facebook] invitableFriends data: " + result.RawResult);

            IList friendsData = null;

            if (!string.IsNullOrEmpty(result.RawResult) && result.ResultDictionary != null)
            {
                // An empty raw result or a response without a "data" key leaves friendsData null
                // and no friends are added.
                friendsData = result.ResultDictionary.ContainsKey("data") ? (IList)result.ResultDictionary["data"] : null;
            }

            if (friendsData != null && friendsData.Count > 0)
            {
                foreach (object fdata in friendsData)
                {
                    IDictionary friend = (IDictionary)fdata;
                    // The casts expect each entry to carry string id and name and a
                    // picture.data.url string.
                    friends.Add(new FBFriend((string)friend["id"], (string)friend["name"], (string)((IDictionary)((IDictionary)friend["picture"])["data"])["url"], false, false));
                }
                // Stores this page and this same handler, so that FacebookConnector.NextPage can
                // fetch the following page and pass it back here.
                activeResult = new FacebookConnector.CustomFacebookResult(result.RawResult, result.Error);
                activeDelegate = new FacebookConnector.CustomFacebookDelegate(invitableFriends);
            }

            Logger.debug("[Facebook] friends: (none), " + result.Error);

            // Loops over the whole accumulated list, so friends from earlier pages are updated
            // again on every page.
            foreach (FBFriend friend in friends)
            {
                manager.getReqHistory().update(friend);
            }

            createAndShowView(dontShowIfEmpty);
        }

        /// <summary>
        /// Same flow as invitableFriends, but for the me/friends query, and with the friend count
        /// in the log.
        /// </summary>
        private void appFriends(IResult result)
        {
            if (activeResult == null && activeDelegate == null)
            {
                view.ResetScrollPos();
            }

            activeResult = null;
            activeDelegate = null;

            Logger.debug("[Facebook] appFriends data: " + result.RawResult);

            IList friendsData = null;

            if (!string.IsNullOrEmpty(result.RawResult) && result.ResultDictionary != null)
            {
                friendsData = result.ResultDictionary.ContainsKey("data") ? (IList)result.ResultDictionary["data"] : null;
            }

            if (friendsData != null && friendsData.Count > 0)
            {
                foreach (object fdata in friendsData)
                {
                    IDictionary friend = (IDictionary)fdata;
                    friends.Add(new FBFriend((string)friend["id"], (string)friend["name"], (string)((IDictionary)((IDictionary)friend["picture"])["data"])["url"], false, false));
                }
                activeResult = new FacebookConnector.CustomFacebookResult(result.RawResult, result.Error);
                activeDelegate = new FacebookConnector.CustomFacebookDelegate(appFriends);
            }

            foreach (FBFriend friend in friends)
            {
                manager.getReqHistory().update(friend);
            }

            Logger.debug("[Facebook] app friends: " + friends.Count + ", " + result.Error);

            createAndShowView(dontShowIfEmpty);
        }

        /// <summary>
        /// With a stored cursor, the next page arrives through the stored handler and is shown by
        /// createAndShowView. Without one, the scroll loader just stops.
        /// </summary>
        public void LoadNextPage()
        {
            if (activeResult != null && activeDelegate != null)
            {
                FacebookConnector.NextPage(activeResult, activeDelegate);
            }
            else
            {
                view.StopScrollLoader();
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch after each page. Example: in SEND_GIFTS mode with 0
        /// visible friends and ENABLE_FACEBOOK_INVITATION true, it switches to INVITE_FRIENDS and
        /// calls show() again. With the flag false, or in any other mode, 0 friends and
        /// dontShowIfEmpty true reset the mode without showing the list, while dontShowIfEmpty
        /// false shows the empty list.
        /// </summary>
        private void createAndShowView(bool dontShowIfEmpty)
        {
            view.Clear();

            if (getFriends().Count > 0 || mode.Name != "SEND_GIFTS" || !Env.GetBoolean(DefaultKeySet.ENABLE_FACEBOOK_INVITATION, false))
            {
                if (getFriends().Count > 0 || !dontShowIfEmpty)
                {
                    view.addFriends(getFriends());

                    view.Unlock();
                    view.Show(mode.Name);
                }
                else
                {
                    mode = defMode;
                    showing = false;
                }
            }
            else
            {
                mode = new Mode("INVITE_FRIENDS", 0);
                manager.SetActiveDialog(FacebookRequestsManager.dialogs.Other);
                view.Unlock();
                // Cleared so that the nested show() does not return early on its isShowing check.
                showing = false;
                show(dontShowIfEmpty);
            }

            // Runs on every branch, including after the nested show() has started its query. It
            // hides the waiting dialog and updates the container's buttons.
            manager.Show();
            view.StopScrollLoader();
        }

        /// <summary>
        /// Builds a new list of only the visible friends on each call. getTotalFriends counts
        /// hidden ones too.
        /// </summary>
        public List<FBFriend> getFriends()
        {
            List<FBFriend> list = new List<FBFriend>();
            foreach (FBFriend fBFriend in this.friends)
            {
                if (fBFriend.isVisible())
                {
                    list.Add(fBFriend);
                }
            }
            return list;
        }

        public int getTotalFriends()
        {
            return this.friends.Count;
        }

        /// <summary>
        /// Sends to visible recipients in batches of at most MAX_SENDS. Example: 120 visible
        /// recipients give batches of 50, 50 and 20, sent one after another. The view stays locked
        /// until the last batch returns or a null result arrives.
        /// </summary>
        public void send(List<FBFriend> recipients)
        {
            view.Lock();

            int MAX_SENDS = 50;

            List<List<string>> query = new List<List<string>>();
            List<string> lastQuery = null;

            // Whole hours since the epoch, for example 7,200,000 ms / 3,600,000 = 2. It is stored
            // as each recipient's sendTime and in the request history.
            long time = JavaSystem.currentTimeMillis() / (1000 * 60 * 60); // 1 hour
            foreach (FBFriend friend in recipients)
            {
                if (friend.isVisible())
                {
                    if (lastQuery == null || lastQuery.Count >= MAX_SENDS)
                    {
                        lastQuery = new List<string>();
                        query.Add(lastQuery);
                    }
                    lastQuery.Add(friend.id);
                }
            }

            if (query.Count > 0)
            {
                string uniqueTrackingTag = Tracker.genUniqueTrackingTag();

                // Comma-separated key=value pairs attached to every batch. All batches share one
                // uniqueTrackingTag.
                string data = "game=" + Env.GetClient().game_id
                   + ",userId=" + Env.GetMe().getId()
                   + ",name=" + Env.GetMe().getName()
                   + ",itemType=" + 0
                   + ",giftType=" + TYPE_GIFT
                   + ",amount=" + Env.GetInt(DefaultKeySet.FACEBOOK_SEND_GIFT_AMOUNT)
                   + ",utracker=" + uniqueTrackingTag;

                string message = string.Empty;
                if (mode.Name == "SEND_GIFTS")
                {
                    message = Env.GetString(DefaultKeySet.LB_FB_SEND_GIFT_TO_MESSAGE);
                }
                else if (mode.Name == "ASK_FRIENDS")
                {
                    message = Env.GetString(DefaultKeySet.LB_FB_ASK_FRIENDS_TO_MESSAGE);
                }
                else
                {
                    message = Env.GetString(DefaultKeySet.LB_FB_INVITE_FRIENDS_TO_MESSAGE);
                }

                // Fills the <name> and <amount> placeholders in whichever message was chosen.
                message = message.Replace("<name>", Env.GetMe().getName())
                                 .Replace("<amount>", Env.GetInt(DefaultKeySet.FACEBOOK_SEND_GIFT_AMOUNT).ToString());

                // Handles one batch response. Outside INVITE_FRIENDS, it reads the "to" id list
                // from the JSON, stamps each matching friend, stores it in the history, removes it
                // from the view and reports the ids to the server. It then sends the next queued
                // batch or unlocks the view. A null result unlocks at once and drops the remaining
                // batches.
                _callback = delegate (IAppRequestResult res)
                {
                    if (res != null)
                    {
                        Dictionary<string, object> dictionary = Json.Deserialize(res.RawResult) as Dictionary<string, object>;

                        Logger.debug("[Facebook] " + mode.Name + ": " + dictionary + ", " + dictionary + ", " + res.RawResult);

                        if (dictionary != null && mode.Name != "INVITE_FRIENDS")
                        {
                            Debug.LogError(res.RawResult);

                            List<object> sentTo = dictionary.ContainsKey("to") ? dictionary["to"] as List<object> : null;
                            if (sentTo != null && sentTo.Count > 0)
                            {
                                // Each element of "to" is cast to string while it is matched
                                // against the loaded friends. The inner break stops at the first
                                // friend with that id.
                                foreach (string friendID in sentTo)
                                {
                                    foreach (FBFriend friend in friends)
                                    {
                                        if (friendID == friend.id)
                                        {
                                            friend.sendTime = time;
                                            manager.getReqHistory().put(friend.id, time);
                                            view.removeFriend(friend);
                                            break;
                                        }
                                    }
                                }

                                List<string> reqIds = new List<string>();
                                foreach (object reqId in sentTo)
                                {
                                    reqIds.Add((string)reqId);
                                }

                                // One server message per batch, all carrying the same tracking tag
                                // and the current select-all state.
                                Env.GetClient().addMsg(new CFBGiftRequest(uniqueTrackingTag, reqIds, TYPE_GIFT, view.isSelectedAll()));
                            }
                        }

                        // query is captured by this closure and used from the front, so batches go
                        // out in the order they were built.
                        if (query.Count > 0)
                        {
                            List<string> q = query[0];
                            query.RemoveAt(0);

                            facebookUI(message, q, data, Env.GetString(DefaultKeySet.LB_FB_SEND_GIFT_TO_TITLE), delegate (IAppRequestResult _res)
                            {
                                Dictionary<string, object> __dictionary = Json.Deserialize(_res.RawResult) as Dictionary<string, object>;

                                Logger.debug("[Facebook] " + mode.Name + " 1: " + __dictionary + ", " + (__dictionary != null && __dictionary.ContainsKey("to") ? (__dictionary["to"] as List<object>).ToString() : "null"));

                                // Calls the same handler again, so each batch's response sends the
                                // next batch.
                                _callback(_res);
                            });
                        }
                        else
                        {
                            view.Unlock();
                        }
                    }
                    else
                    {
                        view.Unlock();
                    }
                };

                // The first batch is taken off the queue before sending, so the callback only sees
                // the batches still to send.
                List<string> Q = query[0];
                query.RemoveAt(0);

                Logger.debug("[Facebook] " + mode.Name + " to " + Q.Count + " friends");

                facebookUI(message, Q, data, Env.GetString(DefaultKeySet.LB_FB_SEND_GIFT_TO_TITLE), _callback);
            }
            else
            {
                Logger.debug("[Facebook] " + mode.Name + ": nothing to send");

                view.Unlock();
            }
        }

        /// <summary>
        /// SEND_GIFTS and ASK_FRIENDS send an action request (SEND or ASKFOR) tied to their
        /// configured object id. Any other mode sends a plain request with no action or object.
        /// </summary>
        private void facebookUI(string message, List<string> to, string data, string title, FacebookDelegate<IAppRequestResult> callback)
        {
            if (mode.Name == "SEND_GIFTS")
            {
                OGActionType actionType = OGActionType.SEND;

                string objectID = Env.GetString(DefaultKeySet.FB_SEND_GIFT_OBJECT_ID);

                FB.AppRequest(message, actionType, objectID, to, data, title, callback);
            }
            else if (mode.Name == "ASK_FRIENDS")
            {
                OGActionType actionType = OGActionType.ASKFOR;

                string objectID = Env.GetString(DefaultKeySet.FB_ASK_FRIENDS_OBJECT_ID);

                FB.AppRequest(message, actionType, objectID, to, data, title, callback);
            }
            else
            {
                FB.AppRequest(message, to, null, null, null, data, title, callback);
            }
        }

        /// <summary>
        /// Returns to the default mode, so a later show() opens in it unless a force method is
        /// called first.
        /// </summary>
        public void hide()
        {
            view.Hide();
            mode = defMode;
            showing = false;
        }

        /// <summary>
        /// Stays in effect until hide, restoreDefMode or the empty-result reset in
        /// createAndShowView.
        /// </summary>
        public void forceAskFriendsMode()
        {
            this.mode = new Mode("ASK_FRIENDS", 0);
        }

        public void forceInviteFriendsMode()
        {
            this.mode = new Mode("INVITE_FRIENDS", 0);
        }

        public void restoreDefMode()
        {
            mode = defMode;
        }

        public bool isShowing()
        {
            return showing;
        }

        /// <summary>
        /// Called from the base constructor, before this class's constructor body sets friends and
        /// mode.
        /// </summary>
        protected override IFBSendGiftView CreateView()
        {
            return manager.GetSendGiftSubview(this);
        }

    }

}
