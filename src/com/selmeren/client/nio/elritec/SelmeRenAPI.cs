/*
 * Wraps calls to a REST API behind static methods that build a path, attach an access token and
 * send the request through SelmeRenRequest. One private instance holds the shared state:
 * openRequests maps each in-flight request to its caller's callback until handleRequestLoad or
 * cancel removes it, and pendingRequests, while not null, queues callers waiting for a token. The
 * token lives in Env under SELMEREN_API_ACCESS_TOKEN; a missing or empty one triggers a POST to
 * /accesstokens, and setAccessToken stores the new token and releases the queued callers. Callers
 * receive a SelmeRenAPIResult with data for a clean answer and fail otherwise.
 */
using System;
using System.Collections.Generic;
using Facebook.MiniJSON;
using com.selmeren.client.data;
using com.selmeren.util;
using UnityEngine;

namespace com.selmeren.client.nio.elritec
{
    public sealed class SelmeRenAPI
    {
        /// <summary>
        /// Parameter name the token is sent under; apiImpl leaves a value the caller already put
        /// under this key untouched.
        /// </summary>
        public const string ACCESS_TOKEN = "accessToken";
        /// <summary>
        /// A response body carrying this key counts as failed, both here and in SelmeRenRequest.
        /// </summary>
        public const string ERROR = "error";

        private const string PAGINATION = "pagination";
        private const string PAGINATION_NEXT = "next";

        /// <summary>
        /// SelmeRenRequest sends PUT and DELETE as POST with a REQUEST_METHOD field.
        /// </summary>
        public enum HttpMethod
        {
            GET,
            POST,
            PUT,
            DELETE
        }

        /// <summary>
        /// The member name becomes the last path segment in apiMeExternalIdentifiers.
        /// </summary>
        public enum SelmeRenAPIExternalIdentifiers {
            oneSignal
        }

        /// <summary>
        /// SelmeRenRequest overrides neither Equals nor GetHashCode, so keys compare by reference
        /// and each request has its own entry; a null callback means the result is dropped.
        /// </summary>
        private readonly Dictionary<SelmeRenRequest, SelmeRenAPICallback> openRequests;
        /// <summary>
        /// Null while no token request is in flight; otherwise it collects the callbacks to run
        /// once the token request ends.
        /// </summary>
        private List<Action<string>> pendingRequests;//<accessToken> 

        private SelmeRenAPI()
        {
            openRequests = new Dictionary<SelmeRenRequest, SelmeRenAPICallback> ();
        }
        
        /// <summary>
        /// Created when the type loads; the static entry points all work on this one instance.
        /// </summary>
        private static readonly SelmeRenAPI _instance = new SelmeRenAPI ();

        private static SelmeRenAPI getInstance()
        {
            return _instance;
        }

        /// <summary>
        /// Gives the callback a token in one of three ways: at once when Env holds a non-empty
        /// token, after a new /accesstokens request when none is stored or it is empty, or later by
        /// queuing behind a token request already in flight. SelmeRenRequest empties the stored
        /// token when the server reports it expired, which leads here to a new request.
        /// </summary>
        private void getAccessToken(Action<string> callback)
        {
            if (pendingRequests == null) {
                string accessToken;
                if (Env.Exists (DefaultKeySet.SELMEREN_API_ACCESS_TOKEN)) {
                    accessToken = Env.GetString (DefaultKeySet.SELMEREN_API_ACCESS_TOKEN);
                    if (accessToken == string.Empty) {
                        //we have an empty access token, so we need one: 
                        requestAccessToken (true, callback);
                        return;
                    }
                } else {
                    requestAccessToken (false, callback);
                    return;
                }
                callback (accessToken);
            } else {
                // Queued callbacks run from resumeAPICalls in the order they were added.
                pendingRequests.Add (callback);
            }
        }

        private void requestAccessToken(bool expired, Action<string> callback)
        {
            // Creating the list before sending marks a token request as in flight, so
            // getAccessToken calls made meanwhile queue up instead of starting a second request.
            pendingRequests = new List<Action<string>>();
            pendingRequests.Add(callback);
            string method = "/accesstokens";
            // On failure the queued callbacks are resumed with a null token and pendingRequests
            // is cleared, so a later call requests a token again.
            SelmeRenAPICallback addTokenCallback = (result) => {
                if (result.data != null) {
                    setAccessToken(result.data[ACCESS_TOKEN].ToString());
                } else {
                    Logger.warn("cannot get access token: " + JSONToStringSimple(result.fail));
                    resumeAPICalls(null);
                }
            };
            var parameters = new Dictionary<string, object> { 
                                                    { "environment", "frontend" },
                                                    { "userId", Env.GetMe().getId() },
                                                    { "password", Env.GetString(DefaultKeySet.PASSWORD_ENCRYPTED) }
            };
            // Goes straight to apiRequest, not apiImpl, because apiImpl would wait for the very
            // token this call is fetching. Posted, so the password travels in no URL.
            apiRequest(method, addTokenCallback, parameters, HttpMethod.POST);
        }

        /// <summary>
        /// Builds users/{my id}/externalIdentifiers/{identifier}; user 42 and oneSignal give
        /// users/42/externalIdentifiers/oneSignal. gameID is added only when a parameter dictionary
        /// was passed without it, and it is added to the caller's own dictionary.
        /// </summary>
        public static void apiMeExternalIdentifiers(SelmeRenAPIExternalIdentifiers identifier, SelmeRenAPICallback callback = null, Dictionary<string, object> parameters = null, HttpMethod requestMethod = HttpMethod.GET)
        {
            if (parameters != null && !parameters.ContainsKey("gameID"))
            {
                parameters.Add("gameID", Env.GetClient().game_id);
            }
            api("users/" + Env.GetMe().getId() + "/externalIdentifiers/" + identifier, callback, parameters, requestMethod);
        }

        public static void apiUsers(string method, SelmeRenAPICallback callback = null, Dictionary<string, object> parameters = null, HttpMethod requestMethod = HttpMethod.GET) {
            // For method "stats", user 42 and game 7 this becomes users/42/games/7/stats.
            method = "users/" + Env.GetMe().getId() + "/games/" + Env.GetClient().game_id + "/" + method;
            getInstance ().apiImpl (method, callback, parameters, requestMethod);
        }

        public static void api(string method, SelmeRenAPICallback callback = null, Dictionary<string, object> parameters = null, HttpMethod requestMethod = HttpMethod.GET)
        {
            getInstance ().apiImpl (method, callback, parameters, requestMethod);
        }

        private void apiImpl(string method, SelmeRenAPICallback callback = null, Dictionary<string, object> parameters = null, HttpMethod requestMethod = HttpMethod.GET)
        {
            // A slash is prefixed unless the path starts with http or already has one, so
            // "users/42" becomes "/users/42".
            method = method.StartsWith("http") || method.StartsWith("/") ? method : "/" + method;
            // The token is attached inside the callback because it may arrive only after a token
            // request; with a null token the request is still sent, without one.
            getAccessToken((token) => {
                if (token != null) {
                    if (parameters == null) {
                        parameters = new Dictionary<string, object>();
                    }
                    // SelmeRenRequest removes this key before retrying after an expiry, so the
                    // retry picks up the new token here.
                    if (!parameters.ContainsKey(ACCESS_TOKEN)) {
                        parameters[SelmeRenAPI.ACCESS_TOKEN] = token;
                    }
                }
                apiRequest (method, callback, parameters, requestMethod);
            });
        }

        private void apiRequest(string method, SelmeRenAPICallback callback, Dictionary<string, object> parameters, HttpMethod requestMethod)
        {
            var request = new SelmeRenRequest ();
            // The callback is registered before sending so handleRequestLoad can find it; paths
            // starting with http are used as given, others are appended to getBaseURL().
            openRequests [request] = callback;
            
            if (method.StartsWith("http")) {
                request.call (method, requestMethod, handleRequestLoad, parameters);
            } else {
                request.call(getBaseURL() + method, requestMethod, handleRequestLoad, parameters);
            }
        }

        private string getBaseURL() {
            string selmeRenBaseApiUrl = Env.GetString(DefaultKeySet.SELMEREN_API_URL_POSTFIX, string.Empty);
            // When a postfix is set, e.g. "staging", the base URL comes from the key
            // SELMEREN_API_URL + "_staging" if that key exists; otherwise the plain key is used.
            if (!string.IsNullOrEmpty(selmeRenBaseApiUrl) && Env.Exists (DefaultKeySet.SELMEREN_API_URL + "_" + selmeRenBaseApiUrl)) {
                return Env.GetString(DefaultKeySet.SELMEREN_API_URL + "_" + selmeRenBaseApiUrl);
            } else {
                return Env.GetString (DefaultKeySet.SELMEREN_API_URL);
            }
        }
        
        /// <summary>
        /// Looks up and removes the callback for the finished request, then sorts the outcome: a
        /// parsed body with an error key goes to fail, any other successful body to data, and a
        /// transport or parse failure passes the request's fallback dictionary as fail.
        /// </summary>
        private void handleRequestLoad(SelmeRenRequest target)
        {
            var callback = openRequests [target];
            openRequests.Remove (target);
            if (callback != null) {
                if (target.success) {
                    var resultJson = target.data;
                    if (resultJson.ContainsKey (ERROR)) {
                        callback (new SelmeRenAPIResult (target.rawResult, null, resultJson));
                    } else {
                        callback (new SelmeRenAPIResult (target.rawResult, resultJson, null));
                    }
                } else {
                    callback(new SelmeRenAPIResult (target.rawResult, null, target.data));
                }
            }
        }
        
        public static SelmeRenRequest nextPage(object data, SelmeRenAPICallback callback)
        {
            return getInstance ().nextPageImpl(data, callback);
        }
        
        private SelmeRenRequest nextPageImpl(object data, SelmeRenAPICallback callback = null)
        {
            return null;
        }
        
        private SelmeRenRequest pagingCall(string url, SelmeRenAPICallback callback)
        {
            var request = new SelmeRenRequest ();
            openRequests [request] = callback;
            request.callURL (handleRequestLoad, url);
            return request;
        }
        
        /// <summary>
        /// Removes the entry and returns its callback without invoking it; SelmeRenRequest uses
        /// this to hand the callback to the retried call after a token expiry.
        /// </summary>
        internal static SelmeRenAPICallback cancel(SelmeRenRequest req)
        {
            return getInstance ().cancelImpl(req);
        }
        
        private SelmeRenAPICallback cancelImpl(SelmeRenRequest req)
        {
            var c = openRequests[req];
            openRequests.Remove (req);
            return c;
        }

        public static void setAccessToken (string accessToken)
        {
            Env.Put (DefaultKeySet.SELMEREN_API_ACCESS_TOKEN, accessToken);
            // The token is passed to each queued callback directly, and the copy in Env serves
            // later getAccessToken calls.
            getInstance ().resumeAPICalls (accessToken);
        }

        /// <summary>
        /// Each callback runs in its own try, so one that throws is logged and the rest still run;
        /// setting the list to null afterwards ends the in-flight state.
        /// </summary>
        private void resumeAPICalls(string accessToken)
        {
            if (pendingRequests != null)
            {
                foreach (var callback in pendingRequests)
                {
                    try
                    {
                        callback(accessToken);
                    }
                    catch (Exception e)
                    {
                        Logger.error(e);
                    }
                }
                pendingRequests = null;
            }
        }

        /// <summary>
        /// Formats each pair as {key, value} followed by a space: {"error":"bad"} gives "{error,
        /// bad} ", and an empty dictionary gives an empty string.
        /// </summary>
        public string JSONToStringSimple (Dictionary<string, object> json)
        {
            string result = string.Empty;
            foreach (KeyValuePair<string, object> value in json) {
                result += string.Format ("{{{0}, {1}}} ", value.Key, Convert.ToString (value.Value));
            }
            return result;
        }
        
    }
}
