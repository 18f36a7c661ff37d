/*
 * Builds the simple create-game dialog from a prefab and ties its buttons to the presenter: close
 * goes to the presenter's onClose and accept goes to its createGame. The presenter then fills in
 * content through Title, Panel and ExtraPanel.
 */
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
	public sealed class SimpleCreateGameDialogView : OrnatedInternalDialog3D
	{
		[SerializeField] Button accept;
		[SerializeField] TextMeshProUGUI acceptText;

		[SerializeField] RectTransform panel;
		[SerializeField] RectTransform extraPanel;

		games.common.client.creategame.SimpleCreateGameDialog presenter;

		public static SimpleCreateGameDialogView Create(games.common.client.creategame.SimpleCreateGameDialog presenter)
		{
			SimpleCreateGameDialogView v = Env.GetPrefab2<SimpleCreateGameDialogView>("creategame/simpleCreateGameDialog");
			// Names the GameObject after the presenter's runtime class name, so each dialog type
			// can be told apart by name in the scene hierarchy.
			v.name = presenter.GetType().Name;
			v.presenter = presenter;
			v.close.onClick.AddListener(presenter.onClose);
			v.accept.onClick.AddListener(presenter.createGame);
			v.acceptText.text = Env.GetString(DefaultKeySet.LB_ACCEPT);
			return v;
		}
	
		public TextMeshProUGUI Title
		{
			get { return title; }
		}

		public RectTransform Panel
		{
			get { return panel; }
		}

		public RectTransform ExtraPanel
		{
			get { return extraPanel; }
		}
	}
}
