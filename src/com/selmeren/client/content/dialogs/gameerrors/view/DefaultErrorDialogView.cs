namespace com.selmeren.client.content.dialogs.gameerrors.view {
	using com.selmeren.client.data;
	using com.selmeren.client.gui.ugui;
	using System;
	using TMPro;
	using UnityEngine;
	using UnityEngine.Events;
	using UnityEngine.EventSystems;
	using UnityEngine.UI;

	/// <summary>
	/// A generic error pop-up to display errors relevant to the user.
	/// Should not be displayed for specific errors instead error dialogs should be created for specific errors.
	/// This generic pop-up will suffice for all other error cases.
	/// </summary>
	public class DefaultErrorDialogView : InternalDialog3D {
		[SerializeField]
		private Text title;
		[SerializeField]
		private Text text;
		[SerializeField]
		private Button button;
		[SerializeField]
		private Button closeButton;
		[SerializeField]
		private TextMeshProUGUI buttonText;

		/// <summary>
		/// The dialog's presenter. This serves to communicate the user performed actions such as button clicks.
		/// It can be used to perform a variety of things such as restarting a current game, restarting the client, etc.
		/// </summary>
		protected DefaultErrorDialog presenter;

		/// <summary>
		/// Create the specified presenter.
		/// Initialize and return dialog view instance.
		/// </summary>
		/// <param name="presenter">Presenter.</param>
		public static DefaultErrorDialogView Create(DefaultErrorDialog presenter) {
			// The instance comes from a prefab, so every serialized field must be wired in that
			// prefab or the lines below fail on a null reference.
			var view = Env.GetPrefab2("gameerrors/defaultError", false).GetComponent<DefaultErrorDialogView>();
			view.SetPresenter(presenter);
			// This listener is added once per view and never removed here; ShowCustomError
			// replaces it, while the other Show methods hide the close button instead.
			view.closeButton.onClick.AddListener(() => {
				view.Hide();
			});
			return view;
		}

		/// <summary>
		/// Sets the presenter.
		/// </summary>
		/// <param name="presenter">Presenter.</param>
		private void SetPresenter(DefaultErrorDialog presenter) {
			this.presenter = presenter;
		}

		/// <summary>
		/// Show this dialog as a generic error type of dialog. 
		/// </summary>
		/// <param name="contactSupport">Whether we need to display the contact support button of the try again later button.</param>
		/// <param name="errorCode">If contact support is true, the error code is displayed as well.</param>
		public void ShowDefaultError(bool contactSupport, string errorCode) {
			closeButton.gameObject.SetActive(false);
			title.text = Env.GetString(DefaultKeySet.LB_ERROR_DEFAULT_TITLE);
			// With contactSupport the localized text must contain the literal "<errorCode>"
			// placeholder; otherwise the code is silently not shown.
			string msgStr = (!contactSupport) ? Env.GetString(DefaultKeySet.LB_ERROR_DEFAULT_TRY_AGAIN_LATER) : Env.GetString(DefaultKeySet.LB_ERROR_DEFAULT).Replace("<errorCode>", errorCode);
			text.text = msgStr;
			this.buttonText.text = ((!contactSupport) ? Env.GetString(DefaultKeySet.LB_OK) : Env.GetString(DefaultKeySet.LB_CONTACT_SUPPORT));
			// Listeners are cleared first because the same view is reused by every Show method,
			// and stale actions would otherwise fire together with the new one.
			this.button.onClick.RemoveAllListeners();
			if (contactSupport) {
				this.button.onClick.AddListener(this.presenter.ContactSupport);
			} else {
				this.button.onClick.AddListener(this.Hide);
			}
			this.ShowOnTop();
		}

		/// <summary>
		/// Shows the custom error.
		/// Display a generic type of dialog with custom text values that are passed in through the parameters.
		/// Function allows the creation of a dialogs to show errors that are not class based, and cover special cases where there
		/// might not be any predefined error codes.
		/// </summary>
		/// <param name="title">Title.</param>
		/// <param name="message">Message.</param>
		/// <param name="buttonText">Text of the action button.</param>
		/// <param name="actionDelegate">Action invoked after the dialog is hidden by the action button.</param>
		/// <param name="closable">Whether the close button is displayed.</param>
		/// <param name="closeAction">Action invoked by the close button; if null the close button hides the dialog.</param>
		public void ShowCustomError(string title, string message, string buttonText, Action actionDelegate, bool closable, Action closeAction) {
			closeButton.gameObject.SetActive(closable);
			// Clearing also drops the Hide listener added in Create, so a non-null closeAction
			// runs alone and does not hide the dialog by itself.
			closeButton.onClick.RemoveAllListeners();
            if (closeAction != null)
            {
                closeButton.onClick.AddListener(() =>
                {
                    closeAction();
                });
            }
            else {
                closeButton.onClick.AddListener(Hide);
            }
			this.title.text = title;
			text.text = message;
			this.buttonText.text = buttonText;
			button.onClick.RemoveAllListeners();
			// Hide runs before the delegate, so the delegate may open another dialog, even this
			// same view, without it being hidden right after; a null actionDelegate throws after
			// the hide.
			button.onClick.AddListener(() => {
				Hide();
				actionDelegate();
			});
			this.ShowOnTop();
		}

		/// <summary>
		/// Show the dialog to display the "No servers found" message.
		/// </summary>
		/// <param name="chooseOtherRoom">Whether the user is able to select a different room to connect to.</param>
		public void ShowNoServerError(bool chooseOtherRoom) {
			closeButton.gameObject.SetActive(false);
			title.text = Env.GetString(DefaultKeySet.LB_ERROR_NO_SERVER_TITLE);
			text.text = Env.GetString(DefaultKeySet.LB_ERROR_NO_SERVER);
			this.buttonText.text = Env.GetString(DefaultKeySet.LB_OK);
			button.onClick.RemoveAllListeners();
			// The only action here quits the application; the chooseOtherRoom argument does not
			// change the behaviour.
			button.onClick.AddListener(this.presenter.ApplicationQuit);
			this.ShowOnTop();
		}

		/// <summary>
		/// Shows dialog to display the case where the Bank service is not available.
		/// </summary>
		public void ShowNoBankServerError() {
			closeButton.gameObject.SetActive(false);
			title.text = Env.GetString(DefaultKeySet.LB_ERROR_NO_BANK_SERVER_TITLE);
			text.text = Env.GetString(DefaultKeySet.LB_ERROR_NO_BANK_SERVER);
			this.buttonText.text = Env.GetString(DefaultKeySet.LB_OK);
			button.onClick.RemoveAllListeners();
			button.onClick.AddListener(this.presenter.ReturnToLoginScreen);
			this.ShowOnTop();
		}

		/// <summary>
		/// Shows dialog to display the case where there are no bank accounts active for a user.
		/// </summary>
		public void ShowNoBankAccountError() {
			closeButton.gameObject.SetActive(false);
			title.text = Env.GetString(DefaultKeySet.LB_ERROR_NO_BANK_ACCOUNT_TITLE);
			text.text = Env.GetString(DefaultKeySet.LB_ERROR_NO_BANK_ACCOUNT);
			this.buttonText.text = Env.GetString(DefaultKeySet.LB_CONTACT_SUPPORT);
			button.onClick.RemoveAllListeners();
			button.onClick.AddListener(this.presenter.ContactSupport);
			this.ShowOnTop();
		}

		/// <summary>
		/// Shows dialog to display the case for a Facebook related issue.
		/// </summary>
		public void ShowFacebookError() {
			closeButton.gameObject.SetActive(false);
			title.text = Env.GetString(DefaultKeySet.LB_FACEBOOK_LOGIN_FAILED);
			text.text = Env.GetString(DefaultKeySet.LB_FACEBOOK_BLOCKED_IN_SETTING);
			buttonText.text = Env.GetString(DefaultKeySet.LB_OK);
			button.onClick.RemoveAllListeners();
			button.onClick.AddListener(this.presenter.FacebookError);
			// Unlike the other variants this uses ForceShow rather than ShowOnTop.
			ForceShow();
		}

		/// <summary>
		/// Shows dialog to display the case the user was banned.
		/// </summary>
		public void ShowBunnedUserError(long date, long duration, string reason, long banNumber) {
			// The ban details passed in are not put into the message; the text is always the fixed
			// localized string.
			closeButton.gameObject.SetActive(false);
			title.text = Env.GetString(DefaultKeySet.LB_ERROR_BANNED_USER_TITLE);
			text.text = Env.GetString(DefaultKeySet.LB_ERROR_BANNED_USER);
			buttonText.text = Env.GetString(DefaultKeySet.LB_OK);
			button.onClick.RemoveAllListeners();
			button.onClick.AddListener(this.presenter.ReturnToLoginScreen);
			this.ShowOnTop();
		}
	}
}
