/*
 * Phone view that confirms a username and avatar before play. Create loads the prefab and binds
 * the ConfirmInfoDialog presenter; Init sets localized text and routes close, the terms link and
 * play to it. The terms toggle is shown only for Facebook players, and its state is passed to
 * PlayNow. Reset clears the name, avatar, toggle and error.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;

namespace com.selmeren.client.content.dialogs.guest.view
{
	public class ConfirmInfoDialogViewPhone : AbstractLoginDialogViewPhone, IAbstractLoginDialogView, IConfirmInfoDialogView, IView
	{
		[SerializeField]
		private TextMeshProUGUI title;
	
		[SerializeField]
		private Text description;
	
		[SerializeField]
		private Text error;
	
		[SerializeField]
		private Text termsText;
	
		[SerializeField]
		private TextMeshProUGUI playButtonText;
	
		[SerializeField]
		private InputField nameField;
	
		[SerializeField]
		private Toggle termsToggle;
	
		[SerializeField]
		private Button playButton;
	
		[SerializeField]
		private Button closeButton;
	
		[SerializeField]
		private AvatarImageSquare avatar;
	
		private ConfirmInfoDialog presenter;
	
		public static ConfirmInfoDialogViewPhone Create(ConfirmInfoDialog presenter)
		{
			ConfirmInfoDialogViewPhone component = (Env.GetPrefab2("LoginScreen/ConfirmInfoDialog", false)).GetComponent<ConfirmInfoDialogViewPhone>();
			component.gameObject.SetActive(true);
			component.SetPresenter(presenter);
			return component;
		}
	
		public void SetPresenter(ConfirmInfoDialog presenter)
		{
			this.presenter = presenter;
		}
	
		public override void Init()
		{
			base.Init();
			this.closeButton.onClick.AddListener(delegate
			{
				this.presenter.Close();
			});
			this.title.text = Env.GetString(DefaultKeySet.LB_CONFIRM_USERNAME);
			this.description.text = Env.GetString(DefaultKeySet.LB_CONFIRM_USERNAME_TEXT);
			this.error.text = string.Empty;
			this.termsText.text = Env.GetString(DefaultKeySet.LB_I_AGREE_WITH_TERMS);
			// Visibility is read once here; ReinitDialog repeats it when the login kind may have
			// changed since Init.
			this.termsToggle.gameObject.SetActive(Env.GetClient().listener.isFacebook());
			this.termsText.GetComponent<Button>().onClick.AddListener(delegate
			{
				this.presenter.TermsOfUse();
			});
			this.playButtonText.text = Env.GetString(DefaultKeySet.LB_PLAY_NOW);
			this.playButton.onClick.AddListener(delegate
			{
				// The toggle is read at click time, so a hidden toggle still passes its current
				// value.
				this.presenter.PlayNow(this.termsToggle.isOn);
			});
		}
	
		public void ReinitDialog()
		{
			this.termsToggle.gameObject.SetActive(Env.GetClient().listener.isFacebook());
		}
	
		public string GetUserName()
		{
			// The name is read from InputField.text, which both typing and SetUserName write.
			return (this.nameField.text).Trim();
		}
	
		public void SetUserName(string text)
		{
			// Trimming on write means GetUserName returns the same text for stored names.
			this.nameField.text = text.Trim();
		}
	
		public void SetDefaultAvatar()
		{
			// An empty name selects the default avatar; -1 is passed as in the other avatar calls.
			Env.GetClient().ApplyAvatar(this.avatar, string.Empty, -1);
		}
	
		public void SetAvatar(string name)
		{
			Env.GetClient().ApplyAvatar(this.avatar, name, -1);
		}
	
		/// <summary>
		/// Makes the same call as SetAvatar with the given name.
		/// </summary>
		public void SetAvatarPlayerName(string name)
		{
			Env.GetClient().ApplyAvatar(this.avatar, name, -1);
		}
	
		public override void Reset()
		{
			base.Reset();
			this.SetUserName(string.Empty);
			this.SetDefaultAvatar();
			// The toggle is cleared so agreement must be given again after each reset.
			this.termsToggle.isOn = false;
			this.SetError(string.Empty);
		}
	
		public void SetError(string text)
		{
			this.error.text = text;
		}
	}
}
