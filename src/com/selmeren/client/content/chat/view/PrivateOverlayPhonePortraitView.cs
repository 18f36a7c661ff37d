/*
 * Portrait variant of the private chat overlay. Besides the base menu buttons, it turns the
 * profile, add and block areas on or off depending on whether the chat partner is found among
 * players or buddies.
 */
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.client.content.chat.textpane.view;

namespace com.selmeren.client.content.chat.view
{
	public sealed class PrivateOverlayPhonePortraitView : PrivateOverlayView
	{
		[SerializeField] private GameObject profileArea;
		[SerializeField] private GameObject addArea;
		[SerializeField] private GameObject blockArea;

		protected override void onToggle (bool b)
		{
			base.onToggle (b);

			bool visible = (Env.GetPlayer (playerName) ?? Env.GetBuddy (playerName)) != null;
			profileArea.SetActive (visible);
			addArea.SetActive (visible);
			blockArea.SetActive (visible);
		}
	}
}
