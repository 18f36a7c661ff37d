/*
 * Collects the current user's Facebook app requests (gifts) page by page and shows at most one per
 * sender, sorted by sender name, in a subview run by FacebookRequestsManager. The show call starts
 * a Graph API fetch, and incomingRequests is called again for each further page until an empty
 * page ends the loop; sortAndShow then decides whether to show anything. When a request is
 * accepted, it is deleted on Facebook and the game server is told. Every other request from the
 * same sender is also deleted. Optionally a gift is sent back to the sender. The view stays locked
 * while these network steps run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.selmeren.client.content.dialogs;
using com.selmeren.client.content.facebook.data;
using com.selmeren.client.content.facebook.view;
using com.selmeren.client.data;
using com.selmeren.client.nio.cmd;
using com.selmeren.util;
using com.selmeren.util.support;
using Facebook.Unity;
using Plugins.Facebook;


namespace com.selmeren.client.content.facebook
{
    public class FBGiftRequests : FacebookRequestsManagerPresenter<IFBGiftRequestsView>
    {
        /// <summary>
        /// Builds up across pages during one fetch and is replaced whenever show runs again.
        /// </summary>
        private List<FBRequest> requests;
        private bool showing;
        /// <summary>
        /// Remembered from show, so the last page callback can still use it after paging ends.
        /// </summary>
        private bool dontShowIfEmpty;

        public FBGiftRequests(FacebookRequestsManager manager)
            : base(manager)
        {
            requests = new List<FBRequest>();
        }

        public void show(bool dontShowIfEmpty = false)
        {
            if (isShowing() || Env.GetBoolean(DefaultKeySet.LOGIN_FAILED_NAME_IN_USE))
            {
                return;
            }

            manager.SetActiveDialog(FacebookRequestsManager.dialogs.GiftRequests);
            view.SetTitle(Env.GetString(DefaultKeySet.LB_FB_GIFT_REQUEST_TITLE));
            // If no manager dialog is open yet, a waiting dialog covers the fetch unless this is a
            // silent check. If a dialog is already open, its view is locked instead.
            if (!manager.isShowingDialogs())
            {
                if (!dontShowIfEmpty)
                    WaitingDialog.Show();
            }
            else
            {
                view.Lock();
            }
            showing = true;
            this.dontShowIfEmpty = dontShowIfEmpty;
            Logger.debug("[Facebook] userid = " + AccessToken.CurrentAccessToken.UserId);
            // Reset here because incomingRequests appends to this list page by page.
            requests = new List<FBRequest>();
            // These fields ask for the sender's id, name and picture, which the parser reads
            // below.
            var parameters = new Dictionary<string, string> { { "fields", "id,data,from{id,name,picture},message,created_time" } };
            FB.API("me/apprequests", HttpMethod.GET, incomingRequests, parameters);
        }

        private void incomingRequests(IResult result)
        {
            Logger.debug("[Facebook] GiftRequests data: " + result.RawResult);
            IList data = null;
            if (!string.IsNullOrEmpty(result.RawResult))
            {
                UnityEngine.Debug.LogError(result.RawResult);
                // The "data" cast runs only when the response has a "data" field; otherwise data
                // stays null.
                data = result.ResultDictionary != null && result.ResultDictionary.ContainsKey("data") ? (IList)result.ResultDictionary["data"] : null;
            }

            // A page with no data, or no "data" field at all, ends the paging loop.
            if (data != null && data.Count > 0)
            {
                foreach (IDictionary entry in data)
                {
                    if (entry != null)
                    {
                        // Parses one Graph API entry. The nested lookups read
                        // from.picture.data.url, and created_time is stored as ticks so requests
                        // can be compared by time.
                        requests.Add(new FBRequest((string)entry["id"], (string)entry["message"], new FBFriend((string)((IDictionary)entry["from"])["id"], (string)((IDictionary)entry["from"])["name"], (string)((IDictionary)((IDictionary)((IDictionary)entry["from"])["picture"])["data"])["url"], false, false), (string)entry["data"], DateTime.Parse((string)entry["created_time"]).Ticks));
                    }
                }
                // Requests the next page with this same method as callback, so the loop continues
                // until an empty page is reached.
                FacebookConnector.NextPage(new FacebookConnector.CustomFacebookResult(result.RawResult, result.Error), incomingRequests);
            }
            else
            {
                Logger.debug("[Facebook] apprequests: " + result + ", " + result.Error);
                sortAndShow(dontShowIfEmpty);
            }
        }

        private void sortAndShow(bool dontShowIfEmpty = false)
        {
            requests.Sort(delegate (FBRequest a, FBRequest b)
            {
                return a.from.name.CompareTo(b.from.name);
            });
            // Shows the view when there are requests, or when the caller asked for it even if it
            // is empty. Otherwise the fetch ends silently.
            if (requests.Count > 0 || !dontShowIfEmpty)
            {
                createAndShowView();
            }
            else
            {
                showing = false;
            }
        }

        private void createAndShowView()
        {
            view.Clear();
            // Keeps a request only if no request from the same sender is newer. For example, with
            // ticks 10, 20 and 30 from one sender, only 30 is kept; two requests with equal ticks
            // would both be kept.
            view.addRequests(requests.FindAll(req =>
            {
                foreach (FBRequest r in requests)
                {
                    if (req.from.id == r.from.id && req.createdTime < r.createdTime)
                    {
                        return false;
                    }
                }
                return true;
            }));
            // Releases the lock set in show when a dialog was already open.
            view.Unlock();
            view.Show();
            manager.Show();
        }

        public void accept(FBRequest req, bool send)
        {
            view.Lock();
            // Sends the acceptance to the server only after Facebook confirms the delete, with the
            // sender id, the send-back choice and the tracking tag.
            Env.GetClient().needToCloseSocket = false;
            FB.API(req.id, HttpMethod.DELETE, result =>
            {
                Logger.debug("[Facebook] delete request: " + result + ", " + result.Error);
                if (string.IsNullOrEmpty(result.Error))
                {
                    Env.GetClient().addMsg(new CFBAcceptGiftRequest(req.from.id, send, req.uniqueTrackingTag));
                    foreach (var r in requests)
                    {
                        if (req != r && req.from.id == r.from.id)
                        {
                            FB.API(r.id, HttpMethod.DELETE, fbResult =>
                            {
                                Logger.debug("[Facebook] delete dup.request: " + result + ", " + fbResult.Error);
                            });
                        }
                    }
                    // All of the sender's requests are dropped locally, which matches the
                    // duplicates being deleted above.
                    requests = requests.FindAll(r => r.from.id != req.from.id);
                    if (send)
                    {
                        // Stores the time in whole hours since the epoch; for example, 7,200,000
                        // ms becomes 2.
                        manager.getReqHistory().put(req.from.id, JavaSystem.currentTimeMillis() / 3600000);
                        // The comma-separated key=value string travels with the app request as its
                        // data payload.
                        var data = "game=" + Env.GetClient().game_id +
                                   ",userId=" + Env.GetMe().getId() +
                                   ",name=" + Env.GetMe().getName() +
                                   ",itemType=" + 0 +
                                   ",giftType=" + 1 +
                                   ",amount=" + Env.GetString(DefaultKeySet.FACEBOOK_SEND_GIFT_IN_RETURN_AMOUNT)+
                                   ",utracker=" + req.uniqueTrackingTag;
                        var message = Env.GetString(DefaultKeySet.LB_FB_SEND_GIFT_BACK_MESSAGE).Replace("<name>", Env.GetMe().getName()).Replace("<amount>", Env.GetString(DefaultKeySet.FACEBOOK_SEND_GIFT_IN_RETURN_AMOUNT));
                        FB.AppRequest(message, OGActionType.SEND, Env.GetString(DefaultKeySet.FB_SEND_GIFT_OBJECT_ID), new List<string> { req.from.id },
                                      data, Env.GetString(DefaultKeySet.LB_FB_SEND_GIFT_BACK_TITLE), res =>
                                      {
                                          Logger.debug("[Facebook] send gift back: " + res.RawResult);
                                          // Runs when the app request dialog finishes, whatever
                                          // its result, so the view always unlocks.
                                          view.removeRequest(req);
                                          view.Unlock();
                                      });
                    }
                    else
                    {
                        view.removeRequest(req);
                        view.Unlock();
                    }
                }
                else
                {
                    // If the delete fails, only the lock is released and the request stays in the
                    // list.
                    view.Unlock();
                }
            });
        }

        public void hide()
        {
            view.Hide();
            showing = false;
        }

        public bool isShowing()
        {
            // Reads the state from the manager, not from the local showing flag.
            return manager.isShowingGiftRequestsDialog();
        }

        public void invite()
        {
            view.Hide();
            showing = false;
            manager.showInviteFriendsDialog();
        }

        protected override IFBGiftRequestsView CreateView()
        {
            // The view is a subview owned by the manager, which is passed this presenter.
            return manager.GetGiftRequestsSubview(this);
        }
    }
}
