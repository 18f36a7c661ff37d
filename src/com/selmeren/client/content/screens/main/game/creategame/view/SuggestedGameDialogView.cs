/*
 * Builds the suggested-game dialog from a prefab. It fills in the localized title, message and
 * button texts and ties close, wait and accept to the presenter's handlers. It then widens the
 * wait and accept buttons to fit their labels. The view keeps no reference to the presenter.
 */
using System;
using com.selmeren.client.data;
using com.selmeren.client.gui.dialogs.ornated;
using com.selmeren.client.gui.ugui;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;
using Image = UnityEngine.UI.Image;

namespace com.selmeren.client.content.screens.main.game.creategame.view
{
	public sealed class SuggestedGameDialogView : OrnatedInternalDialog3D
	{
		[SerializeField] Button wait;
		[SerializeField] Button accept;
		[SerializeField] TextMeshProUGUI waitText;
		[SerializeField] TextMeshProUGUI acceptText;
		[SerializeField] TextMeshProUGUI message;

		[SerializeField] RectTransform panel;

		public static SuggestedGameDialogView Create(SuggestedGameDialog presenter)
		{
			SuggestedGameDialogView v = Env.GetPrefab2<SuggestedGameDialogView>("creategame/suggestedGameDialog");
			v.name = presenter.GetType().Name;
			v.title.text = Env.GetString(DefaultKeySet.LB_SUGGESTED_GAME_DIALOG_TITLE);
			v.message.text = Env.GetString(DefaultKeySet.LB_SUGGESTED_GAME_DIALOG_MESSAGE);
			v.waitText.text = Env.GetString(DefaultKeySet.LB_WAIT);
			v.acceptText.text = Env.GetString(DefaultKeySet.LB_ACCEPT);
			// Forcing the mesh update makes the preferredWidth read below reflect the newly set
			// text rather than the prefab's old text.
			v.waitText.ForceMeshUpdate();
			v.acceptText.ForceMeshUpdate();
			v.close.onClick.AddListener(presenter.onClose);
			v.wait.onClick.AddListener(presenter.onWait);
			v.accept.onClick.AddListener(presenter.onAccept);
			var size = v.wait.gameObject.GetComponent<RectTransform>().sizeDelta;
			// The width is at least 128, otherwise the label's preferred width cut to an integer:
			// 97.5 gives 128 and 150.7 gives 150. The height is kept.
			v.wait.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2((int) Math.Max(128, v.waitText.preferredWidth), size.y);
			
			size = v.accept.gameObject.GetComponent<RectTransform>().sizeDelta;
			v.accept.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2((int) Math.Max(128, v.acceptText.preferredWidth), size.y);
			return v;
		}

		public RectTransform Panel
		{
			get { return panel; }
		}
	}
}
