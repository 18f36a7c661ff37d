/*
 * Exposes the title, icon, toggle group and two layout containers of a create-game options tab
 * through read-only getters; the references come from the prefab's serialized fields and the class
 * adds no behaviour.
 */
using com.selmeren.client.gui.ugui;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

namespace com.selmeren.client.content.screens.main.game.creategame.view
{
	public sealed class CreateGameScreenTabOptionsView : RectTransformPanel
	{
		[SerializeField] TextMeshProUGUI title;
		[SerializeField] Image icon;
		[SerializeField] ToggleGroup buttonGroup;
		[SerializeField] RectTransform buttonPanel;
		[SerializeField] RectTransform optionPanel;

		public TextMeshProUGUI Title
		{
			get { return title; }
		}

		public Image Icon
		{
			get { return icon; }
		}

		public RectTransform ButtonPanel
		{
			get { return buttonPanel; }
		}

		public ToggleGroup ButtonGroup
		{
			get { return buttonGroup; }
		}

		public RectTransform OptionPanel
		{
			get { return optionPanel; }
		}
	}
}
