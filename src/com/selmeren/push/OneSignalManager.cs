/*
 * Unity component that links OneSignal push notifications to the game client; all of its state is
 * static. Start initializes OneSignal unless the app key is empty or equals a fixed token. It then
 * tags the device with its language as "channel" and registers a callback that stores the
 * OneSignal user id and sets inited. HandleNotification acts only on notifications whose
 * additional data has "pdk". If the client already has a listener, a CGetPushActions request goes
 * out at once with the current user name. Otherwise the request is queued with an empty name, and
 * the app is flagged as opened from a push. Once inited is set, ProcessMessagesInQueue fills in
 * user names, sends the queued requests and clears the queue, and InitInSelmerenAPI posts the
 * stored user id to the backend.
 */
using System;
using System.Collections.Generic;


using UnityEngine;
using com.selmeren.client;
using Locale = com.selmeren.client.Locale;
using Logger = com.selmeren.util.Logger;
using OneSignalHelper = OneSignal;
using com.selmeren.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.nio.elritec;
using com.selmeren.client.data;

namespace com.selmeren.push
{
	public class OneSignalManager : MonoBehaviour
	{
		/// <summary>
		/// Filled by HandleNotification while the client has no listener; drained by
		/// ProcessMessagesInQueue.
		/// </summary>
		static List<Msg> pushDataKeyMessagesQueue = new List<Msg>();
		static bool isAppOpenedFromPush = false;

		public static OneSignalManager Instance;
		public static string OneSignalUserId { get; set; }
		public static bool IsAppOpenedFromPush
		{
			get { return isAppOpenedFromPush; }
			set { isAppOpenedFromPush = value; }
		}

		static OneSignalHelper.IdsAvailable _idsAvailableCallback;
		static SelmeRenAPICallback _getOneSignalMeIdAPICallback;

		static string clientKey = "YOUR_ONESIGNAL_APP_ID";
		static string googleProjectNumber = "YOUR_GOOGLE_PROJECT_NUMBER";
		/// <summary>
		/// Set only when OneSignal reports a non-null user id; ProcessMessagesInQueue and
		/// InitInSelmerenAPI do nothing until then.
		/// </summary>
		static bool inited=false;

		public static void Create()
		{
			GameObject go = new GameObject("OneSignalManager");
			Instance = go.AddComponent<OneSignalManager>();
		}

		public void Start()
		{
			// Returning here leaves inited false, so queued push requests are never sent and no id
			// is posted.
			if (string.IsNullOrEmpty(clientKey) || clientKey.Equals("@{ONE_SIGNAL_API_KEY}@"))
			{
				return;
			}
			OneSignalHelper.SetLogLevel(OneSignalHelper.LOG_LEVEL.DEBUG, OneSignalHelper.LOG_LEVEL.NONE);
			OneSignalHelper.Init(clientKey, googleProjectNumber, HandleNotification);
			SetChannel(Locale.SystemLanguageToSupportedLocale().getLanguage());
			// The delegate is created once and reused by later Start calls.
			if (_idsAvailableCallback == null)
			{
				_idsAvailableCallback = delegate(string id, string token)
				{
					if (id != null)
					{
						OneSignalUserId = id;
						inited=true;
					}
				};
			}
			OneSignalHelper.GetIdsAvailable(_idsAvailableCallback);
		}

		//delegate: msg data, push notification is in the state "opened" by player / just "delivered", is app in active?
		static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive)
		{
			Debug.Log("[OneSignal] HandleNotification: " + message);
			if (additionalData != null && additionalData.ContainsKey("pdk"))
			{
				// True only when the notification arrives before the client has a listener.
				isAppOpenedFromPush = Env.GetClient().listener == null;

				if (Env.GetClient().listener != null)
					Env.GetClient().addMsg(new CGetPushActions(additionalData["pdk"].ToString(), true, Env.GetString(DefaultKeySet.USER)));
				else
					pushDataKeyMessagesQueue.Add(new CGetPushActions(additionalData["pdk"].ToString(), false, string.Empty));

			}
		}

		public static void ProcessMessagesInQueue()
		{
			if (!inited)
			{
				return;
			}
			foreach (var msg in pushDataKeyMessagesQueue)
			{
				// Queued requests were built with an empty user name, which is filled in from the
				// current settings before sending.
				if (msg is CGetPushActions)
				{
					((CGetPushActions)msg).userName = Env.GetString(DefaultKeySet.USER);
				}
				Env.GetClient().addMsg(msg);
			}
			pushDataKeyMessagesQueue.Clear();
		}

		public static bool IsQueueNotEmpty()
		{
			return pushDataKeyMessagesQueue.Count > 0;
		}

		private static void SetChannel(string channel)
		{
			OneSignalHelper.SendTag("channel", channel);
		}

		/// <summary>
		/// Must only be used after OneSignal init.
		/// </summary>
		public static void InitInSelmerenAPI()
		{
			if (!inited)
				return;
			// A default-valued identifiers struct is passed; the OneSignal user id goes in
			// postData under "identifier".
			SelmeRenAPI.SelmeRenAPIExternalIdentifiers intraPacketMeId = default(SelmeRenAPI.SelmeRenAPIExternalIdentifiers);
			if (_getOneSignalMeIdAPICallback == null)
			{
				// The callback only logs the raw result; it is created once and reused.
				_getOneSignalMeIdAPICallback = delegate(SelmeRenAPIResult result)
				{
					if (result.rawResult != null)
					{
						Logger.info("[OneSignalManager] InitInSelmerenAPI: result: " + result.rawResult);
					}
					else
					{
						Logger.info("[OneSignalManager] InitInSelmerenAPI: result data NULL!");
					}
				};
			}

			SelmeRenAPICallback onInitInSelmerenAPICallback = _getOneSignalMeIdAPICallback;
			Dictionary<string, object> postData = new Dictionary<string, object>();
			postData.Add("identifier", OneSignalUserId);
			SelmeRenAPI.apiMeExternalIdentifiers(intraPacketMeId, onInitInSelmerenAPICallback, postData, SelmeRenAPI.HttpMethod.POST);
		}
	}
}
