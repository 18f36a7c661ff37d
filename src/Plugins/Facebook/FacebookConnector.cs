/*
 * Connects the game to the Facebook SDK. Each awakened connector starts SDK initialization,
 * retrying a limited number of times, and on success fetches the app link and the deferred app
 * link. Their data is either saved as a room plus gift token or kept for SendAppLinkData, which
 * queues it to the game client. Login runs from RequestUserData through LoginCallback and
 * OnLoggedIn to Login, which queues a CFacebookLogin command. Share first passes through
 * CheckPublishPermissions. Static helpers page Graph results and log app events, and every
 * tracking helper does nothing until the SDK is initialized.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.selmeren.client;
using com.selmeren.client.content.dialogs.gameerrors;
using com.selmeren.client.data;
using com.selmeren.client.nio.cmd;
using com.selmeren.util;
using Facebook.MiniJSON;
using Facebook.Unity;

namespace Plugins.Facebook
{
	public class FacebookConnector : UnityEngine.MonoBehaviour
	{
		/// <summary>
		/// Only the first connector to wake is stored here; later ones still run FBInit but never
		/// replace it.
		/// </summary>
		public static FacebookConnector Instance { get; set; }
		public string UserName { get; set; }
		public string ApplinkData { get; set; }
		public string GiftToken { get; set; }

		/// <summary>
		/// Static, so it is shared by all connectors: cleared before each FB.Init call and set once
		/// SetInit sees the SDK initialized.
		/// </summary>
		protected static bool enabled;
		/// <summary>
		/// With 5, a failing SetInit calls FBInit up to five more times, so FB.Init runs at most
		/// six times from this path.
		/// </summary>
		private int initRetryCounter = 5;
		public FacebookUserData UserData { get; set; }

		void Awake ()
		{
			// Runs before the Instance check, so a second connector can still start initialization
			// if the SDK is not ready yet.
			FBInit();
			if (Instance == null) {
				Instance = this;
			}
		}

		private void GetDeepLink() 
		{
			// Both requests answer through their own callbacks in no fixed order.
			FB.GetAppLink(appLinkCallback);
			FB.Mobile.FetchDeferredAppLinkData(deferredAppLinkCallback);
		}

		private void deferredAppLinkCallback(IAppLinkResult result) {
			Logger.info ("Facebook deferred app Link [TargetUrl] " + result.TargetUrl);
			Logger.info ("Facebook deferred app Link [Url] " + result.Url);
			Logger.info ("Facebook deferred app Link [RawResult] " + result.RawResult);
			Logger.info ("Facebook deferred app Link [Error] " + result.Error);

			// An empty target URL is stored as null, so SendAppLinkData(int) later sends nothing.
			ApplinkData = string.IsNullOrEmpty(result.TargetUrl) ? null : result.TargetUrl;
		}

		/// <summary>
		/// LOGIN makes SendAppLinkData attach the current user's id; any other event id sends 0.
		/// </summary>
		public const int APPLINK_EVENT_PRELOGIN = 0;
		public const int APPLINK_EVENT_LOGIN    = 1;

		/// <summary>
		/// Uses the Android Java bridge to get Unity's current activity and pass it to
		/// AdvertisingIdClient.getAdvertisingIdInfo, then reads getId.
		/// </summary>
		private static string getAdvertisingID()
		{		
			UnityEngine.AndroidJavaClass cls_UnityPlayer = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
			UnityEngine.AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");	
			UnityEngine.AndroidJavaClass jc2 = new UnityEngine.AndroidJavaClass("com.google.android.gms.ads.identifier.AdvertisingIdClient"); 	
			UnityEngine.AndroidJavaObject Info = jc2.CallStatic<UnityEngine.AndroidJavaObject> ("getAdvertisingIdInfo", obj_Activity); 	
			return Info.Call<string>("getId").ToString (); 	
		}


		public static void SendAppLinkData(int eventId)
		{
			if(Instance == null)
				return;

			SendAppLinkData(Instance.ApplinkData, eventId);
		}

		public static void SendAppLinkData(string data, int eventId)
		{
			// Null or empty data returns before the advertising ID lookup, so no message is
			// queued.
			if (string.IsNullOrEmpty(data))
				return;

			string advId = FacebookConnector.getAdvertisingID();
			// For example, eventId 1 sends Env.GetMe().getId(), while eventId 0 sends 0.
			int userId = eventId == FacebookConnector.APPLINK_EVENT_LOGIN ? Env.GetMe ().getId () : 0;
			Logger.info ("SendAppLinkData:"+data+" eventId:"+eventId+" userId:"+userId+" deviceId:"+advId);
			Env.GetClient().addMsg(new CApplinkData(data, eventId, advId, userId));
		}

		private void appLinkCallback(IAppLinkResult result) {
			Logger.info ("Facebook app Link [Url] " + result.Url);
			Logger.info ("Facebook app Link [TargetUrl] " + result.TargetUrl);
			Logger.info ("Facebook app Link [RawResult] " + result.RawResult);
			Logger.info ("Facebook app Link [Error] " + result.Error);

			// Without a URL, neither the room nor GiftToken is changed.
			if(string.IsNullOrEmpty(result.Url))
				return;

			string giftToken = string.Empty;
			string roomPort = string.Empty;
			string serverName = string.Empty;
			// The whole URL is split on '&' and each piece on '='. For example,
			// "giftToken=abc&port=9000&machine=m1" yields "abc", "9000" and "m1". Pieces without
			// exactly one '=' and unknown keys are ignored, and a repeated key keeps its last
			// value.
			string[] pairs = result.Url.Split('&');
			foreach(string pair in pairs)
			{
				string[] keyValue = pair.Split('=');
				if(keyValue.Length==2)
				{
					string key = keyValue[0];
					switch (key) {
					case "giftToken":
						giftToken = keyValue[1];
						break;
					case "port":
						roomPort = keyValue[1];
						break;
					case "machine":
						serverName = keyValue[1];
						break;
					}
				}
			}

			// All three values are required. The server host is the machine name plus a fixed
			// suffix, and a non-numeric port makes int.Parse throw before GiftToken is set.
			if(!string.IsNullOrEmpty(roomPort) && !string.IsNullOrEmpty(serverName) && !string.IsNullOrEmpty(giftToken))
			{
				Env.GetClient().SaveRoomInPrefs(serverName + ".game-server.example", int.Parse(roomPort));
				GiftToken = giftToken;
			}
		}

		private void FBInit() {
			if (!FB.IsInitialized) {
				enabled = false;
				// SetInit is the completion callback and OnHideUnity the visibility callback;
				// nothing happens if the SDK is already initialized.
				FB.Init(SetInit, OnHideUnity, null);
			}
		}

		/// <summary>
		/// On success, activates the app, sets enabled and fetches the links. On failure, retries
		/// through FBInit while the counter lasts.
		/// </summary>
		private void SetInit() {
			if (FB.IsInitialized) {
				FB.ActivateApp ();
				Logger.info("[Facebook] Initialization success");

				enabled = true;
				GetDeepLink ();
			} else {
				if (initRetryCounter > 0) {
					Logger.info("[Facebook] SDK was not initialized. Retrying...");
					initRetryCounter--;
					FBInit ();
				}
			}
		}

		public delegate void CustomFacebookDelegate(IResult result);

		/// <summary>
		/// Wraps raw text and an error as an IResult for NextPage and makeRequest callbacks.
		/// Cancelled is always false.
		/// </summary>
		public class CustomFacebookResult : IResult
		{
			public CustomFacebookResult(string RawResult, string Error)
			{
				this.RawResult = RawResult;
				this.Error = Error;
			}

			public string Error { get; set; }
			public IDictionary<string, object> ResultDictionary
			{
				get
				{
					// Parsed again on every access; a JSON array, a scalar or unparsable text
					// gives null.
					return Json.Deserialize(this.RawResult) as Dictionary<string, object>;
				}
			}
			public string RawResult { get; set; }
			public bool Cancelled { get { return false; } }
		}

		#region Callbacks

		/// <summary>
		/// Success is judged by FB.IsLoggedIn, not by the result. A failure logs result.Error and
		/// shows the Facebook error dialog.
		/// </summary>
		private void LoginCallback(ILoginResult result) {
			if (FB.IsLoggedIn) {
				Logger.info("[Facebook] Login success");
				OnLoggedIn();
				return;
			}

			Logger.info("[Facebook] Login error : " + result.Error);
			DefaultErrorDialog.ShowFacebookError();
		}
			
		public delegate void FBGetFriendListCallback(Dictionary<string, string> friendList);

		private void OnLoggedIn() {
			Logger.info("[Facebook] User ID: " + AccessToken.CurrentAccessToken.UserId);
			// The name request runs asynchronously, and Login below is called right after it is
			// issued, so the login command can be queued before UserName is set.
			FB.API("me?fields=name",HttpMethod.GET, result => {
				Logger.debug("[Facebook] Get user data result : " + result.RawResult);

				if (result.Error == null) {
					IDictionary<string, object> temp = result.ResultDictionary;
					string[] names = temp["name"].ToString().Split(' ');
					// Examples: "John Smith" becomes "JohnS"; "Christopher Smith" (first part over
					// 10 characters) becomes "Christopher"; a single name stays as is; "John
					// Smith" with two spaces leaves an empty second part and becomes "John".
					if (names[0].Length > 10 || names.Length < 2 || names[1].Length == 0) {
						UserName = names[0];
					} else {
						UserName = names[0] + names[1][0];
					}
				}
			});
			Login (new FacebookUserData(AccessToken.CurrentAccessToken.UserId, FB.AppId, AccessToken.CurrentAccessToken.TokenString));
		}

		/// <summary>
		/// A timeScale of 0 halts time-scaled updates while Facebook UI covers the game, and the
		/// client's needToCloseSocket flag is cleared. Showing the game again restores a scale of
		/// 1.
		/// </summary>
		void OnHideUnity(bool isGameShown) {
			Logger.info("[Facebook] OnHideUnityCallback isGameShown:"+isGameShown);

			if (!isGameShown) {
				// Pause the game - we will need to hide
				UnityEngine.Time.timeScale = 0;
				Env.GetClient().needToCloseSocket = false;
			} else {
				// Resume the game - we're getting focus again
				UnityEngine.Time.timeScale = 1;
			}
		}

		#endregion
		/// <summary>
		/// Logs out only when the SDK is initialized and a user is logged in; otherwise does
		/// nothing.
		/// </summary>
		public void CloseSession() 
		{
			if (FB.IsInitialized) 
			{
				if (FB.IsLoggedIn) 
				{
					FB.LogOut();
				}
			}
		}

		#region Login

		/// <summary>
		/// An existing session goes straight to OnLoggedIn; otherwise the read-permission login
		/// runs. IS_FACEBOOK_USER is stored whenever the SDK is initialized, before any login
		/// result. If it is not initialized, the error dialog's action re-runs FB.Init, then
		/// SetInit, then this method.
		/// </summary>
		public void RequestUserData()
		{
			if (FB.IsInitialized) {
				if (FB.IsLoggedIn) {
					UnityEngine.Debug.Log ("Already logged in");
					OnLoggedIn ();
				} else {
					Env.GetClient().needToCloseSocket = false;
					List<string> perms = new List<string>() {"public_profile", "email", "user_friends"};
					FB.LogInWithReadPermissions(perms, LoginCallback);
				}
				Env.Put (DefaultKeySet.IS_FACEBOOK_USER, true);
			}else
			{
				DefaultErrorDialog.ShowFacebookInitError(()=>{
					FB.Init(()=>{
						SetInit();
						RequestUserData();
					});
				});
			}
		}
			
		/// <summary>
		/// Keeps the data, stores the token in Env, and queues CFacebookLogin with the elritec
		/// values, each defaulting to an empty string.
		/// </summary>
		private void Login(FacebookUserData data) {
			UserData = data;
			Env.Put (DefaultKeySet.FACEBOOK_AUTH_TOKEN, data.AccessToken);
			CFacebookLogin command = new CFacebookLogin (data.UserID, data.AccessToken);
			command.elritecParam = Env.GetString(DefaultKeySet.ELRITEC_PARAM, string.Empty);
			command.elritecPostfix = Env.GetString(DefaultKeySet.URL_ELRITEC_POSTFIX, string.Empty);

			Env.GetClient().addMsg(command);
		}

		#endregion

		#region Permissons

		public delegate void checkPermissonsCallback();
		/// <summary>
		/// Calls pApproved as soon as the current token lists "publish_actions". Otherwise, with
		/// askPermissions, it requests that permission and on login stores the new token and checks
		/// again without asking, so a missing grant ends in pDeclined instead of another request.
		/// </summary>
		public void CheckPublishPermissions(checkPermissonsCallback pApproved, checkPermissonsCallback pDeclined, bool askPermissions = false)
		{
			if (FB.IsInitialized) {
				Logger.info("[Facebook] check permissions Data");
				foreach (string perm in AccessToken.CurrentAccessToken.Permissions) {
					Logger.info("[Facebook] " + perm);
					if (perm == "publish_actions") {
						pApproved();
						return;
					}
				}
				if (askPermissions) {
					List<string> perms = new List<string>() { "publish_actions" };
					FB.LogInWithPublishPermissions(perms, result => {
						if (FB.IsLoggedIn) {
							Env.Put (DefaultKeySet.FACEBOOK_AUTH_TOKEN, AccessToken.CurrentAccessToken.TokenString);
							CheckPublishPermissions(pApproved, pDeclined);
						} else {
							pDeclined();
						}
					});
				} else {
					pDeclined();
				}
			}else
			{
				// The retry keeps askPermissions, unlike the recursive check above.
				DefaultErrorDialog.ShowFacebookInitError(()=>{
					FB.Init(()=>{
						SetInit();
						CheckPublishPermissions(pApproved, pDeclined, askPermissions);
					});
				});
			}
		}
		#endregion

		#region OwnFunctions

		public void Share(int type, long winst, string[] opponents = null, string message = null)
		{
			// Returns silently when not initialized or not logged in, so neither callback runs.
			if(!FB.IsInitialized || !FB.IsLoggedIn)
				return;

			checkPermissonsCallback onCheckPermissionsApprove = delegate() {
				CFBShare command = new CFBShare(type, winst, opponents, message);

				// The access token and app id are concatenated into a JSON string sent with the
				// share command.
				command.publishInfo = "{\"accessToken\": \"" + AccessToken.CurrentAccessToken.TokenString + 
					"\", \"network\" : \"facebook\", \"elritecSNAppId\" : \"" + FB.AppId + "\"}";

				Env.GetClient().addMsg(command);
			};
			checkPermissonsCallback onCheckPermissionsDecline = delegate() {
				Logger.info("[Facebook] Share: User declined permissions!");
			};
			CheckPublishPermissions(onCheckPermissionsApprove, onCheckPermissionsDecline, true);
		}

		#endregion

		/*
		 * If a result contains pages, this function will request next page and put it result to callback
		 */
		public static void NextPage(IResult result, CustomFacebookDelegate callback)
		{
			System.Collections.Generic.IDictionary<string, object> paging = null;

			if (result.RawResult != null) 
			{
				// A result that is not a JSON object, a missing "paging" key, a missing "next"
				// link or a null paging value gives an error result instead.
				System.Collections.Generic.IDictionary<string, object> resultDictionary = result.ResultDictionary;
				object pagingValue;
				if (resultDictionary != null && resultDictionary.TryGetValue("paging", out pagingValue))
					paging = (pagingValue as Dictionary<string, object>);
				if (paging != null) 
				{
					if (paging.ContainsKey("next")) 
					{
						// The next page is downloaded in a coroutine on the client's
						// parentBehaviour, so the callback arrives later; the error branches call
						// it at once.
						Env.GetClient().parentBehaviour.StartCoroutine(makeRequest(paging["next"] as string, callback));
					} 
					else 
					{
						callback(new FacebookConnector.CustomFacebookResult(string.Empty,"page doesn't exist"));
					}
				} else {
					callback(new FacebookConnector.CustomFacebookResult(string.Empty,"page doesn't exist"));
				}
			}else
			{
				callback(new FacebookConnector.CustomFacebookResult(string.Empty,"Data is empty"));
			}
		}

		/// <summary>
		/// Fetches the URL with WWW and passes its text and error to the callback once the download
		/// ends.
		/// </summary>
		private static IEnumerator makeRequest(string request, CustomFacebookDelegate callback)
		{
			UnityEngine.WWW www = new UnityEngine.WWW(request);
			yield return www;
			callback(new CustomFacebookResult(www.text, www.error));
		}

		#region AppEvents
		public static void TrackPurchaseEvent(float productPriceInUnity, string priceCurrencyCode, string productId, string billing_platform)
		{
			if(!FB.IsInitialized)
				return;

			Dictionary<string,object> parameters = new Dictionary<string, object>();
			parameters["billing_platform"]   = billing_platform;
			parameters["product_id"] = productId;
			// The two parameters accompany the purchase amount and currency code.
			FB.LogPurchase(productPriceInUnity,priceCurrencyCode,parameters);

		}

		public static void TrackPurchaseInitiatedCheckoutEvent(string productId)
		{
			if(!FB.IsInitialized)
				return;

			Dictionary<string,object> parameters = new Dictionary<string, object>();
			parameters.Add("fb_content_id", productId);
			// An empty nullable float logs the event with no value to sum.
			FB.LogAppEvent("fb_mobile_initiated_checkout", new System.Nullable<float>(), parameters);
		}

		public static void TrackLevelAchievedEvent(int level)
		{
			if(!FB.IsInitialized)
				return;

			Dictionary<string,object> parameters = new Dictionary<string, object>();
			parameters.Add ("fb_level", level);
			FB.LogAppEvent("fb_mobile_level_achieved", new System.Nullable<float>(), parameters);
		}

		public static void TrackCompletedRegistrationEvent(bool isFacebook)
		{
			if(!FB.IsInitialized)
				return;

			Dictionary<string,object> parameters = new Dictionary<string, object>();
			// Registrations not made through Facebook are reported as "SelmeRen".
			parameters.Add ("fb_registration_method", isFacebook ? "Facebook" : "SelmeRen");
			FB.LogAppEvent("fb_mobile_complete_registration", new System.Nullable<float>(), parameters);
		}

		public static void TrackSpentCreditsEvent(long credits)
		{
			if (!FB.IsInitialized)
				return;

			// The credit count is passed as the event's value to sum.
			FB.LogAppEvent("fb_mobile_spent_credits", credits);
		}

		public static void TrackFirstRoundFinishedEvent()
		{
			if(!FB.IsInitialized)
				return;

			FB.LogAppEvent("first_round_finished");
		}

		#endregion
	}

	/// <summary>
	/// Holds a user id, app id and access token, all read-only after construction.
	/// </summary>
	public class FacebookUserData
	{
		public readonly string UserID = string.Empty;
		public readonly string AppID = string.Empty;
		public readonly string AccessToken = string.Empty;

		public FacebookUserData(string UserID, string AppID, string AccessToken) {
			this.AppID = AppID;
			this.UserID = UserID;
			this.AccessToken = AccessToken;
		}
	}
}
