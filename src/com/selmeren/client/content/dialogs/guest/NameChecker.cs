/*
 * Checks with a web script whether a player name can be used and reports the result through the
 * onNameCheckComleted delegate. Check builds the request from a configured URL template, DoRequest
 * prefixes it with the base URL and scripts path and starts WaitForResponse as a coroutine, and
 * done parses the colon-separated reply. The delegate must be assigned before Check, because every
 * outcome invokes it directly. A server-offered alternative is kept in suggestedName for
 * GetSuggestedName.
 */
using System.Collections;
using System;
using UnityEngine;
using com.selmeren.client.gui;
using com.selmeren.client.data;
using com.selmeren.util;
using com.selmeren.util.support;

namespace com.selmeren.client.content.dialogs.guest
{
	public class NameChecker
	{
		public delegate void NameCheckCompleted(bool success, string errorMsg);
	
		private string name;
		/// <summary>
		/// Only assigned when a reply carries a suggestion, so after a later check without one it
		/// still holds the earlier value.
		/// </summary>
		private string suggestedName;
		public NameChecker.NameCheckCompleted onNameCheckComleted;
	
		public NameChecker()
		{
		}
	
		public string GetSuggestedName()
		{
			return this.suggestedName;
		}
	
		public void Check(string name)
		{
			this.name = name;
			// The template gets the URL-escaped name for <name> and the game language for <lang>;
			// the raw name is kept for the error message.
			this.DoRequest(UIUtils.format(Env.GetString(DefaultKeySet.URL_CHECK_PLAYER_NAME), new string[]{
			"<name>",
			WWW.EscapeURL(name),
			"<lang>",
			Env.GetString(DefaultKeySet.GAME_LANGUAGE)}));
		}
	
		private IEnumerator WaitForResponse(string request)
		{
			com.selmeren.util.Logger.debug(new object[]{
			"NameChecker request: " + request});
			WWW www = new WWW(request);
			yield return www;
			Debug.Log("error:" + www.error);
			// Any transport error skips parsing and reports a generic failure.
			if (string.IsNullOrEmpty(www.error))
			{
				this.done(www.text);
			}
			else
			{
				this.onNameCheckComleted(false, "Unknown error");
			}
			www.Dispose();
			yield break;
		}
	
		private void DoRequest(string url)
		{
			// The coroutine runs on the client's parent behaviour, so the reply arrives on a later
			// frame and Check returns at once.
			Env.GetClient().parentBehaviour.StartCoroutine(this.WaitForResponse(Env.GetString(DefaultKeySet.MOBILE_BASE_URL) + Env.GetString(DefaultKeySet.WEB_SCRIPTS_PATH) + url));
		}
	
		private void done(string response)
		{
			try
			{
				Debug.Log("Response:" + response + "@");
				if (response != null)
				{
					string[] array = response.Split(new char[]{
					':'});
					// A first field of "1" means the name is free; anything else is a refusal.
					if (!array[0].Equals("1"))
					{
						string name = this.name;
						if (array.Length > 2 && !array[2].Equals(string.Empty))
						{
							// For "0:taken:Bob1,Bob2", the first % becomes the requested name and
							// the second becomes "Bob1,Bob2", while suggestedName becomes "Bob1".
							string message = (Env.GetString(DefaultKeySet.LB_PLAYER_NAME_EXISTS_ERROR)).ReplaceFirst("%", name).ReplaceFirst("%", array[2]);
							char[] separator = new char[]{
							','};
							string[] array2 = array[2].Split(separator);
							if (array2 != null && !string.IsNullOrEmpty(array2[0]))
							{
								this.suggestedName = array2[0];
							}
							this.onNameCheckComleted(false, message);
						}
						else
						{
							// Without suggestions the second field is shown as the error text.
							this.onNameCheckComleted(false, array.Length > 1 ? array[1] : "Unknown error");
						}
					}
					else
					{
						Debug.Log("NameCheckOK");
						this.onNameCheckComleted(true, null);
					}
				}
				else
				{
					this.onNameCheckComleted(false, "Unknown error");
				}
			}
			catch (Exception e)
			{
				// An exception here is only logged, so the delegate is not called for that reply.
				com.selmeren.util.Logger.warn(new object[]{
				"Impossible: " + e});
			}
		}
	}
}
