/*
 * Phone view where a guest types a new username. Create loads and activates the prefab and binds
 * the ChooseNameDialog presenter; Init fills localized labels and routes play, back, the back
 * hotkey and the terms link to that presenter. Init adds listeners on every call, so it is meant
 * to run once per view. Show resets the field, placeholder and error, so each appearance starts
 * blank.
 */
using com.selmeren.client.gui.unity;
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using com.selmeren.client.gui.scripts;
using com.selmeren.client.data;
using com.selmeren.util;

namespace com.selmeren.client.content.dialogs.guest.view
{
	public class ChooseNameViewPhone : LoginScreenComponentViewPhone, IAbstractLoginDialogView, IChooseNameView, IView
	{
		[SerializeField]
		private TextMeshProUGUI title;
	
		[SerializeField]
		private InputField nameText;
	
		[SerializeField]
		private Text error;
	
		[SerializeField]
		private Text termsText;
	
		[SerializeField]
		private TextMeshProUGUI backButtonText;
	
		[SerializeField]
		private TextMeshProUGUI playButtonText;
	
		[SerializeField]
		private Button playButton;
	
		[SerializeField]
		private Button backButton;
	
		[SerializeField]
		private Text prefilled;
	
		private ChooseNameDialog presenter;
	
		public static ChooseNameViewPhone Create(ChooseNameDialog presenter)
		{
			ChooseNameViewPhone component = (Env.GetPrefab2("LoginScreen/ChooseNameView", false)).GetComponent<ChooseNameViewPhone>();
			component.gameObject.SetActive(true);
			component.SetPresenter(presenter);
			return component;
		}
	
		public void SetPresenter(ChooseNameDialog presenter)
		{
			this.presenter = presenter;
		}
	
		public override void Init()
		{
			// Limits typed input to 15 characters.
			this.nameText.characterLimit = 15;
			this.prefilled.text = Env.GetString(DefaultKeySet.LB_ENTER_USERNAME);
			this.backButtonText.text = Env.GetString(DefaultKeySet.LB_BACK);
			this.title.text = Env.GetString(DefaultKeySet.LB_CHOOSE_USERNAME);
			this.playButtonText.text = Env.GetString(DefaultKeySet.LB_PLAY_NOW);
			this.termsText.text = Env.GetString(DefaultKeySet.LB_YOU_AGREE_TO_THE_TERMS);
			this.playButton.onClick.AddListener(delegate
			{
				this.presenter.PlayNow();
			});
			this.backButton.onClick.AddListener(delegate
			{
				this.presenter.Back();
			});
			this.backButton.AddBackHotKeyToButton(false, KeyBinder.ExecuteSetting.MENU_BACK_BUTTON, null);
			this.termsText.GetComponent<Button>().onClick.AddListener(delegate
			{
				this.presenter.TermsAndConditions();
			});
			ActionOnDeselect actionOnDeselect = this.nameText.gameObject.AddComponent<ActionOnDeselect>();
			// The placeholder comes back on deselect only when the field is empty or whitespace,
			// such as "   ".
			actionOnDeselect.action += delegate
			{
				if (string.IsNullOrEmpty(this.nameText.text.Trim()))
				{
					this.prefilled.enabled = true;
				}
			};
			this.Reset();
		}
	
		public override void Reset()
		{
			base.Reset();
			this.nameText.text = string.Empty;
			this.prefilled.enabled = true;
			this.SetError(string.Empty);
		}
	
		public string GetUserName()
		{
			// Trimmed, so "  Bob " is returned as "Bob".
			return this.nameText.text.Trim();
		}
	
		public void SetError(string text)
		{
			this.error.text = text;
		}
	
		public override void Show()
		{
			base.Show();
			this.Reset();
		}
	}
}
