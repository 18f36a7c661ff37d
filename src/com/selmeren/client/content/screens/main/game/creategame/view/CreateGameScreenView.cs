/*
 * Gives read-only access to the serialized parts of the create-game screen: the layout containers,
 * the create and close buttons with the create button's label, the two tab toggles with their
 * labels, and the title. Nothing here adds listeners or sets text, so callers do both through
 * these getters. Any field not assigned in the prefab comes back as null.
 */
using com.selmeren.client.gui.ugui;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Color = UnityEngine.Color;
using Button = UnityEngine.UI.Button;
using Toggle = UnityEngine.UI.Toggle;

namespace com.selmeren.client.content.screens.main.game.creategame.view
{
	public sealed class CreateGameScreenView : RectTransformPanel
	{
		[SerializeField] RectTransform contentPanel;
		[SerializeField] RectTransform container;
		[SerializeField] RectTransform tabsHeader;
		[SerializeField] RectTransform options;

		[SerializeField] TextMeshProUGUI createButtonText;
		[SerializeField] Button createButton;
		[SerializeField] Button closeButton;

		/// <summary>
		/// Two separate toggles with labels; this class does not link them to each other or to the
		/// containers above.
		/// </summary>
		[SerializeField] Toggle toggleGameSettings;
		[SerializeField] Toggle togglePrivacyOptions;
		[SerializeField] TextMeshProUGUI toggleGameSettingsText;
		[SerializeField] TextMeshProUGUI togglePrivacyOptionsText;
		[SerializeField] TextMeshProUGUI titleText;

		public RectTransform ContentPanel
		{
			get { return contentPanel; }
		}
		public RectTransform Container
		{
			get { return container; }
		}

		public RectTransform TabsHeader
		{
			get { return tabsHeader; }
		}
		public RectTransform Options
		{
			get { return options; }
		}

		public TextMeshProUGUI CreateButtonText
		{
			get { return createButtonText; }
		}
		public Button CreateButton
		{
			get { return createButton; }
		}
		public Button CloseButton
		{
			get { return closeButton; }
		}

		public Toggle ToggleGameSettings
		{
			get { return toggleGameSettings; }
		}
		public Toggle TogglePrivacyOptions
		{
			get { return togglePrivacyOptions; }
		}
		public TextMeshProUGUI ToggleGameSettingsText
		{
			get { return toggleGameSettingsText; }
		}
		public TextMeshProUGUI TogglePrivacyOptionsText
		{
			get { return togglePrivacyOptionsText; }
		}
		public TextMeshProUGUI TitleText
		{
			get { return titleText; }
		}
	}
}
