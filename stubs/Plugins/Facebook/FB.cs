// Stand-in for the Facebook SDK's Facebook.Unity.FB: a sign-in stand-in with no network.
//
// Its settings are two environment variables, read at each call:
//   FB_STANDIN_USER    the Facebook user who signs in, as "id:name:token" (the name may hold
//                      spaces and colons; the id is before the first colon and the token after
//                      the last), e.g. FB_STANDIN_USER="1000001:Anna Smith:EAAtoken1". When it is
//                      unset or not in that form, every login answers as cancelled by the user.
//   FB_STANDIN_APP_ID  the app id that FB.AppId gives (empty when unset).
// A login grants the permissions it asks for. Graph calls answer from that user alone: "me" (or
// the user's id) gives the user's id and name; "me/friends", "me/invitable_friends" and
// "me/apprequests" give empty lists; anything else, and any call while nobody is signed in, is an
// error. App requests reach nobody and answer as cancelled. Answers come at once, inside the
// call; events and purchases are written to the log.
// With FB_STANDIN_SHARED set (Shared.cs), the users who signed in are each other's friends
// ("me/friends"), an app request to some of them reaches them ("me/apprequests") and the
// recipient may delete it (DELETE of its id).
using System;
using System.Collections.Generic;
using System.Text;
using Facebook.MiniJSON;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        private const string UserSetting = "FB_STANDIN_USER";
        private const string AppIdSetting = "FB_STANDIN_APP_ID";

        private static string userName;

        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn
        {
            get { return AccessToken.CurrentAccessToken != null; }
        }

        public static string AppId
        {
            get { return Environment.GetEnvironmentVariable(AppIdSetting) ?? string.Empty; }
        }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            IsInitialized = true;
            Log("Init");
            if (onInitComplete != null)
            {
                onInitComplete();
            }
        }

        public static void ActivateApp()
        {
            Log("ActivateApp");
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            LogIn(permissions, callback);
        }

        public static void LogInWithPublishPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            LogIn(permissions, callback);
        }

        public static void LogOut()
        {
            Log("LogOut");
            AccessToken.CurrentAccessToken = null;
            userName = null;
        }

        /// <summary>A Graph API call, answered from the signed-in user alone.</summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            Log("API " + method + " " + query);
            FacebookResult result = Graph(query ?? string.Empty, method, formData);
            if (callback != null)
            {
                callback(result);
            }
        }

        public static void AppRequest(string message, OGActionType actionType, string objectId, IEnumerable<string> to, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
        {
            Log("AppRequest " + actionType + " " + objectId + " to " + Join(to) + ": " + message);
            AnswerAppRequest(callback, to, data, message);
        }

        public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
        {
            Log("AppRequest to " + Join(to) + ": " + message);
            AnswerAppRequest(callback, to, data, message);
        }

        /// <summary>The stand-in is never opened from a link.</summary>
        public static void GetAppLink(FacebookDelegate<IAppLinkResult> callback)
        {
            if (callback != null)
            {
                callback(new FacebookResult("{}"));
            }
        }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            Log("LogAppEvent " + logEvent + (valueToSum.HasValue ? " " + valueToSum.Value : string.Empty) + (parameters != null ? " " + Json.Serialize(parameters) : string.Empty));
        }

        public static void LogPurchase(float logPurchase, string currency = null, Dictionary<string, object> parameters = null)
        {
            Log("LogPurchase " + logPurchase + " " + currency + (parameters != null ? " " + Json.Serialize(parameters) : string.Empty));
        }

        public static class Mobile
        {
            /// <summary>The stand-in was not installed from a link.</summary>
            public static void FetchDeferredAppLinkData(FacebookDelegate<IAppLinkResult> callback = null)
            {
                if (callback != null)
                {
                    callback(new FacebookResult("{}"));
                }
            }
        }

        private static void LogIn(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            string setting = Environment.GetEnvironmentVariable(UserSetting);
            int first = setting == null ? -1 : setting.IndexOf(':');
            int last = setting == null ? -1 : setting.LastIndexOf(':');
            FacebookResult result;
            if (first > 0 && last > first + 1 && last < setting.Length - 1)
            {
                string id = setting.Substring(0, first);
                string token = setting.Substring(last + 1);
                var granted = new List<string>();
                AccessToken current = AccessToken.CurrentAccessToken;
                if (current != null && current.UserId == id)
                {
                    granted.AddRange(current.Permissions);
                }
                if (permissions != null)
                {
                    foreach (string p in permissions)
                    {
                        if (!granted.Contains(p))
                        {
                            granted.Add(p);
                        }
                    }
                }
                userName = setting.Substring(first + 1, last - first - 1);
                AccessToken.CurrentAccessToken = new AccessToken(token, id, granted);
                Log("login as " + id + " (" + userName + ") with " + string.Join(",", granted.ToArray()));
                Shared.SignedIn(id, userName);
                result = new FacebookResult(Json.Serialize(new Dictionary<string, object>
                {
                    { "user_id", id },
                    { "access_token", token },
                    { "granted_permissions", string.Join(",", granted.ToArray()) }
                }));
            }
            else
            {
                if (!string.IsNullOrEmpty(setting))
                {
                    Debug.LogWarning("[Facebook stand-in] " + UserSetting + " is not \"id:name:token\"; the login is cancelled");
                }
                Log("login cancelled: no user is set");
                result = new FacebookResult("{\"cancelled\":true}", null, true);
            }
            if (callback != null)
            {
                callback(result);
            }
        }

        private static FacebookResult Graph(string query, HttpMethod method, IDictionary<string, string> formData)
        {
            AccessToken token = AccessToken.CurrentAccessToken;
            if (token == null)
            {
                return GraphError("An active access token must be used to query information about the current user.", 2500);
            }
            string path = query;
            int q = path.IndexOf('?');
            if (q >= 0)
            {
                path = path.Substring(0, q);
            }
            path = path.Trim('/');
            int slash = path.IndexOf('/');
            string node = slash < 0 ? path : path.Substring(0, slash);
            string edge = slash < 0 ? string.Empty : path.Substring(slash + 1);
            bool isUser = node == "me" || node == token.UserId;

            if (isUser && method == HttpMethod.GET)
            {
                if (edge.Length == 0)
                {
                    return new FacebookResult(Json.Serialize(new Dictionary<string, object>
                    {
                        { "id", token.UserId },
                        { "name", userName }
                    }));
                }
                if (Shared.On && (edge == "friends" || edge == "apprequests"))
                {
                    List<object> data = edge == "friends" ? Shared.Friends(token.UserId) : Shared.Requests(token.UserId);
                    return new FacebookResult(Json.Serialize(new Dictionary<string, object>
                    {
                        { "data", data }, { "paging", new Dictionary<string, object>() }
                    }));
                }
                if (edge == "friends" || edge == "invitable_friends" || edge == "apprequests")
                {
                    return new FacebookResult(Json.Serialize(new Dictionary<string, object>
                    {
                        { "data", new List<object>() }
                    }));
                }
            }
            if (method == HttpMethod.DELETE && Shared.On && Shared.Delete(path, token.UserId))
            {
                return new FacebookResult("{\"success\":true}");
            }
            if (method == HttpMethod.DELETE)
            {
                return GraphError("Unsupported delete request: object " + path + " does not exist.", 100);
            }
            return GraphError("Unsupported " + method + " request: " + path, 100);
        }

        private static FacebookResult GraphError(string message, int code)
        {
            string raw = Json.Serialize(new Dictionary<string, object>
            {
                { "error", new Dictionary<string, object> { { "message", message }, { "type", "GraphMethodException" }, { "code", code } } }
            });
            return new FacebookResult(raw, message);
        }

        /// <summary>Nobody but the signed-in user is known, so no request reaches anyone, unless
        /// the users are shared: then the request reaches the recipients who are users.</summary>
        private static void AnswerAppRequest(FacebookDelegate<IAppRequestResult> callback, IEnumerable<string> to, string data, string message)
        {
            List<object> reached = IsLoggedIn && Shared.On ? Shared.Send(AccessToken.CurrentAccessToken.UserId, userName, to, data, message) : null;
            FacebookResult result = !IsLoggedIn
                ? new FacebookResult(null, "The user is not logged in.")
                : reached != null && reached.Count > 0
                ? new FacebookResult(Json.Serialize(new Dictionary<string, object> { { "request", Guid.NewGuid().ToString("N") }, { "to", reached } }))
                : new FacebookResult("{\"cancelled\":true,\"to\":[]}", null, true);
            if (callback != null)
            {
                callback(result);
            }
        }

        private static string Join(IEnumerable<string> values)
        {
            if (values == null)
            {
                return "(chosen by the user)";
            }
            var builder = new StringBuilder();
            foreach (string v in values)
            {
                if (builder.Length > 0)
                {
                    builder.Append(',');
                }
                builder.Append(v);
            }
            return builder.ToString();
        }

        private static void Log(string message)
        {
            Debug.Log("[Facebook stand-in] " + message);
        }
    }
}
