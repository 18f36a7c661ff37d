/*
 * Shows a player's avatar and name as an overlay that fades in and then hides itself. Create
 * returns it hidden. Each show call activates it, resets every element to transparent and starts
 * one shared alpha tween.
 */
using com.selmeren.client;
using com.selmeren.client.gui.ugui;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace games.renranex.client.parts {

	public class YAWowPart : MonoBehaviour
	{
		static readonly float WAIT_TIME = 1.0f;

		static readonly float SHOW_TIME = 0.4f;

		static readonly float ALL_TIME = 4.0f;

		[SerializeField]
		AvatarImageSquare avatar;

		[SerializeField]
		Image avatarFrame;

		[SerializeField]
		Image background;

		[SerializeField]
		TMPro.TextMeshProUGUI name;

		public static YAWowPart Create()
		{
			YAWowPart part = Env.GetPrefab2 ("YAWowPart", false).GetComponent<YAWowPart>();
			part.Hide ();
			return part;
		}

		public void show(YAPlayer player)
		{
			Show ();
			player.ApplyAvatar (avatar);
			name.text = player.getName ();
			float alpha = 0.0f;
			background.color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
			avatar.color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
			avatarFrame.color = new Color (0x33, 0x6F, 0x00, 0.0f);
			name.color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
			// After a 1 second delay, alpha rises from 0 to 1 over 4 seconds and all four elements
			// are repainted on each step. The part therefore deactivates about 5 seconds after
			// show, at full opacity.
			DOTween.To (() => alpha, x => alpha = x, 1, ALL_TIME)
				.SetDelay (WAIT_TIME).OnUpdate (() =>
				{
					background.color = new Color (1.0f, 1.0f, 1.0f, alpha);
					avatar.color = new Color (1.0f, 1.0f, 1.0f, alpha);
					avatarFrame.color = new Color (0x33, 0x6F, 0x00, alpha);
					name.color = new Color (1.0f, 1.0f, 1.0f, alpha);
				}).OnComplete(() =>
				{
					gameObject.SetActive(false);
				});
		}

		public void Show() { gameObject.SetActive(true); }
		public void Hide() { gameObject.SetActive(false); }
	}
}
